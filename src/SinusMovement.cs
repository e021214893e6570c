using UnityEngine;

public class SinusMovement : MonoBehaviour
{
    public float amplitude = 5f;
    public float frequency = 2f;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {


        // Adds only this frame's change in the sine wave, so the motion is relative to the current
        // position and can combine with other movers.
        transform.position = transform.position + (amplitude *
            (Mathf.Sin(2 * Mathf.PI * frequency * Time.time) - Mathf.Sin(2 * Mathf.PI * frequency * (Time.time - Time.deltaTime))) *
            new Vector3(1f, 1f, 1f));

    }
}
