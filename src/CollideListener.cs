/*
 * Forwards trigger enter and exit calls, with the collider and a root transform, to subscribers of
 * Enter and Exit, logging an error when nobody is subscribed.
 */
using UnityEngine;

public partial class CollideListener : MonoBehaviour {


	public static CollideListener instance;
	
	public event CollideIvent Enter;
	public event CollideIvent Exit;

	void Awake()
	{
		instance = this;
	}

	public void TriggerEnter(Collider other, Transform root)
	{
		if(Enter != null)
			Enter(other, root);
		else
			Debug.LogError("TriggerEnter subscribe error");
	}

	public void TriggerExit(Collider other, Transform root)
	{
		if(Exit != null)
			Exit(other, root);
		else
			Debug.LogError("TriggerExit subscribe error");
	}
}
