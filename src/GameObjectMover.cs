/*
 * Glides its own GameObject toward a target transform. MoveMe starts a coroutine that moves the
 * object a fraction of the remaining gap each frame and stops within 0.5 units. The static
 * instance lets other code trigger it.
 */
using UnityEngine;
using System.Collections;

public class GameObjectMover : MonoBehaviour
{
    public static GameObjectMover instance;

    void Awake()
    {
        instance = this;    
    }

    public void MoveMe(Transform root)
    {
        StartCoroutine(MoveObjSmooth(transform.gameObject, root, 2, false));    
    }

    private void MoveObject(Transform to)
    {
       transform.position = to.position;
    }

    IEnumerator MoveObjSmooth(GameObject obj, Transform to, float speed, bool slerp)
    {
        float maxDistance = 0.5f;
        while (maxDistance < Vector3.Distance(obj.transform.position, to.position))
        {
            if (slerp)
            {
                obj.transform.position = Vector3.Slerp(obj.transform.position, to.position, speed * Time.deltaTime);   
            }
            else
            {
                // With speed 2 at 60 fps, each step covers about 3% of the gap, so motion slows
                // near the target. The 0.5 cutoff is what ends the loop.
                obj.transform.position = Vector3.Lerp(obj.transform.position, to.position, speed * Time.deltaTime);    
            }


            yield return null;
        }
    }
}
