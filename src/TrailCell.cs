/*
 * Fades one trail marker and then hides it. Start reads the alpha of the first child's material
 * and schedules deactivation after five seconds. Update writes the stored alpha back to that
 * material and then moves the alpha toward zero.
 */
using System.Collections;
using UnityEngine;

public class TrailCell : MonoBehaviour
{
    private float alpha;
    private Transform child;
    public float speed = 10f;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(DisableMeAfterTime(5f));
        child = transform.GetChild(0);
        
        if (child) 
        {
            alpha = child.renderer.material.color.a;
        }
    }

    void Update()
    {
        if (!child) 
        {
            Debug.LogError("child");
        }

        if (!child) 
        {
            return;
        }
            

        child.renderer.material.color =
            new Color(child.renderer.material.color.r,
                child.renderer.material.color.g,
                child.renderer.material.color.b,
                alpha);

        // With speed 10 at 60 fps, each frame keeps about 83% of the alpha (1 − 10/60).
        alpha = Mathf.Lerp(alpha, 0, Time.deltaTime * speed);



    }
    IEnumerator DisableMeAfterTime(float time) 
    {
        yield return new WaitForSeconds(time);
        // The cell is deactivated, not destroyed.
        transform.gameObject.SetActive(false);
    }
}
