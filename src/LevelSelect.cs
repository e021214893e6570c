using UnityEngine;

/// <summary>
/// Empty behaviour; level selection is handled by SelectLevelGrid.
/// </summary>
public class LevelSelect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
