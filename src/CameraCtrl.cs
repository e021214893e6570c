/*
 * Keeps a static reference to the latest awakened instance and, at Start, finds the object tagged
 * MainCamera, logging an error if none exists.
 */
using UnityEngine;

public class CameraCtrl : MonoBehaviour {

	public static CameraCtrl instance;
	
	GameObject MainCam;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		FindCamera();
	}

	void FindCamera()
	{
		if(GameObject.FindWithTag("MainCamera"))
		{
			MainCam = GameObject.FindWithTag("MainCamera");

			SetupComponents();
		}
		else
		{
			Debug.LogError("Camera main not found");
		}
	}

	void SetupComponents()
	{

	}

	public void CameraZoomIn()
	{
	}
	
	public void CameraZoomOut()
	{
	}
}
