using UnityEngine;

/// <summary>
/// Empty behaviour; attaching it has no effect on the object.
/// </summary>
public class UpDownMover : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
