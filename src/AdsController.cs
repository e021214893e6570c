using UnityEngine;
using StartApp;


public class AdsController : MonoBehaviour {

	public static AdsController instance;
	
	void Awake()
	{
		// The last instance to wake becomes the static reference; the ad methods do nothing.
		instance = this;
	}

	// Use this for initialization
	void Start () {
	}
	
	void ShowStartAppAds ()
	{
	}

	public void ShowTopBanner()
	{
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void ShowMiddlePagesAd()
	{
	}
}
