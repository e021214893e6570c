/*
 * Scrolls this object every frame along the axis of the last direction pressed, as reported by
 * SidesOrientation. Forward and back move it along z, left and right along x, at value times speed
 * units per second. Before each step the coordinate is wrapped so the object stays within about
 * ±50.
 */
using UnityEngine;

public class GridLightMover : MonoBehaviour
{
    LastPressedDirection direction;
    public float speed = 2f;
    /// <summary>
    /// Base rate; with speed 2 the object moves 0.2 units per second.
    /// </summary>
    private float value = 0.1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (SidesOrientation.instance == null) 
        {
            return;
        }
        // lastPressedDir starts at its default, forward, so the object drifts forward even before
        // any press.
        switch (SidesOrientation.instance.GetPressedDirection()) 
        {
            case LastPressedDirection.back:
                MoveBack();
                break;
            case LastPressedDirection.forward:
                MoveForward();
                break;
            case LastPressedDirection.left:
                MoveLeft();
                break;
            case LastPressedDirection.right:
                Moveright();
                break;
        }
	}
    private void MoveForward() 
    {
        float val = transform.position.z;

        val = WrapValue(val);

        val += value * speed * Time.deltaTime;
        transform.position = new Vector3(transform.position.x, transform.position.y, val);

    }
    private void MoveBack()
    {
        float val = transform.position.z;

        val = WrapValue(val);

        val -= value * speed * Time.deltaTime;
        transform.position = new Vector3(transform.position.x, transform.position.y, val);
    }
    private void Moveright()
    {
        float val = transform.position.x;

        val = WrapValue(val);

        val += value * speed * Time.deltaTime;
        transform.position = new Vector3(val, transform.position.y, transform.position.z);
    }
    private void MoveLeft()
    {
        float val = transform.position.x;

        val = WrapValue(val);

        val -= value * speed * Time.deltaTime;
        transform.position = new Vector3(val, transform.position.y, transform.position.z);
    }
    /// <summary>
    /// Wraps past the edge to just inside the opposite one: 50.01 becomes -49 and -50.2 becomes 49.
    /// The step is added after wrapping, so a coordinate can sit slightly beyond ±50 for one frame.
    /// </summary>
    private float WrapValue(float value)
    {
        if (value > 50)
        {
            value = -49;
        }

        if (value < -50) 
        {
            value = 49;

        }
        return value;
    }
    private void SetColor() 
    {
    
    
    }
}
