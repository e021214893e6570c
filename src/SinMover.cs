/*
 * Bobs the object between its start position and a point half a unit above, starting after a
 * random delay of up to five seconds.
 */
using UnityEngine;
using System.Collections;

public class SinMover : MonoBehaviour {

	public float speed = 2f;
	private Vector3 vectorSum;
	private Vector3 vectorTo;
	private Vector3 startFrom;
	private bool isAllowMove = false;

	// Use this for initialization
	void Start () {

		vectorTo = new Vector3(0f, 0.5f, 0f);

		startFrom = transform.position;

		vectorSum = transform.position + vectorTo;
		isAllowMove = true;
		StartCoroutine(RandomTimeMovement());
	}

	IEnumerator RandomTimeMovement()
	{
		float waitRandom = Random.Range(0f, 5f);
		yield return new WaitForSeconds(waitRandom);
		yield return StartCoroutine(StartMove());
	}

	IEnumerator StartMove()
	{
		while(true)
		{
			// Each frame moves part of the remaining way, so motion slows near the target and the
			// 0.1 threshold flips direction before arrival.
			transform.position = Vector3.Slerp(transform.position, vectorSum, speed * Time.deltaTime);
			float distance = Vector3.Distance(vectorSum, transform.position);

			if(distance < 0.1f)
			{
				SwapVectors();
			}

			yield return null;
		}
	}

	void SwapVectors()
	{
		Vector3 temp = vectorSum;
		vectorSum = startFrom;
		startFrom = temp;
	}

	/// <summary>
	/// Start runs only once, so re-enabling after it restarts the motion here.
	/// </summary>
	void OnEnable()
	{
		// The flag keeps enables that come before Start from moving with unset endpoints.
		if(isAllowMove)
			StartCoroutine(StartMove());
	}

	void OnDisable()
	{
		StopAllCoroutines();
	}
}
