using UnityEngine;

public class GridMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void FixPos()
	{
		// Past x -30 or z 30 the object snaps back to the origin, keeping its height.
		if(transform.position.x < -30f || transform.position.z > 30f)
		{
			transform.position = new Vector3(0f, transform.position.y, 0f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.left * Time.deltaTime);
		transform.Translate(Vector3.up * Time.deltaTime);
	}
	
	void FixedUpdate()
	{
		FixPos();
	}
}
