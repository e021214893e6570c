/*
 * When a collider whose name equals the last character of this object's name enters its trigger,
 * the waypoint disables its box collider, plays its sound, hands its rigidbody to physics, and
 * three seconds later reports itself to EndLevelChecker.
 */
using UnityEngine;
using System.Collections;

public class WayPointKiller : MonoBehaviour {


	private AudioSource sound;
	private Rigidbody rigi;
	private BoxCollider collider;

	void SetupComponents()
	{
		if(transform.GetComponent<AudioSource>())
		{
			sound = transform.GetComponent<AudioSource>();
		}

		if(transform.GetComponent<Rigidbody>())
		{
			rigi = transform.GetComponent<Rigidbody>();
		}

		if(transform.GetComponent<BoxCollider>())
		{
			collider = transform.GetComponent<BoxCollider>();
		}
	}

	// Use this for initialization
	void Start () {
		SetupComponents();
	}

	void PlaySnd()
	{
		if(sound)
		{
			sound.Play();
		}
		else
		{
			Debug.LogError("no sound");
		}
	}

	void StartFly()
	{
		if(rigi)
		{
			rigi.isKinematic = false;
		}
		else
		{
			Debug.LogError("cant find rigidbody");
		}
	}

	IEnumerator TerminateProcess()
	{
		// Disabling the collider first stops further trigger entries from starting the sequence
		// again.
		DisableCollider();
		PlaySnd();
		StartFly();

		yield return new WaitForSeconds(3f);

		TerminateMe();
	}
	void TerminateMe()
	{
		if(EndLevelChecker.instance)
			EndLevelChecker.instance.MinusWaypoint(transform.gameObject);
		else
			Debug.LogError("EndLevelChecker == null");
	}

	void DisableCollider()
	{
		if(collider)
		{
			collider.enabled = false;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		string keyPoint = transform.name;
		// For example, a waypoint named Point3 reacts only to a collider named 3.
		char checker = keyPoint[keyPoint.Length-1];
		if(checker.ToString() == other.name)
		{
			StartCoroutine(TerminateProcess());
		}
	}
}
