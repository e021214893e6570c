/*
 * Unlocks the next level through LevelManager when an object named Player enters this trigger.
 */
using UnityEngine;

public class OnEnterFinishPortal : MonoBehaviour {

	private bool inPortal;

	void OnTriggerEnter(Collider other)
	{
		if(other.name == "Player")
		{
			PlayerInPortal();
		}

	}

	// Use this for initialization
	void Start () {
		inPortal = false;

	}
	
	void PlayerInPortal()
	{
		// The flag is cleared only in Start, so repeat entries return early and the unlock runs
		// once.
		if(inPortal)
			return;
		inPortal = true;

		Debug.LogError("player in portal");
		if(!LevelManager.instance)
		{
		    Debug.LogError("LevelManager == null");
			return;
		}

		LevelManager.instance.UnlockNextLevel();
		
		if(!GamePlayGUIView.instance)
			Debug.LogError("GamePlayGUIView == null");
	}
}
