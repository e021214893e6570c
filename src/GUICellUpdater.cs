using UnityEngine;

/// <summary>
/// Empty behaviour with no startup or per-frame work.
/// </summary>
public class GUICellUpdater : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
