using UnityEngine;

public class fpscounter : MonoBehaviour
{
	public float updateInterval = 0.5f;
	
	private float accum 	= 0; // FPS accumulated over the interval
	private int frames 		= 0; // Frames drawn over the interval
	private float timeleft; 	// Left time for current interval
	
	void Awake(){
		// The 60 fps cap applies even when the counter later disables itself.
		Application.targetFrameRate = 60;
		useGUILayout = false;
	}
	
	void Start()
	{
		// Without a GUIText there is nothing to write to, so the counter turns itself off.
		if( !guiText )
		{
			enabled = false;
			return;
		}
		timeleft = updateInterval;  
	}
	
	void Update()
	{
		timeleft -= Time.deltaTime;
		// timeScale cancels the scaling inside deltaTime, so this adds the real-time rate of this
		// frame.
		accum 	 += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update gui text and start new interval
		if( timeleft <= 0.0 )
		{
			// display two fractional digits (f2 format)
			float fps 	= accum/frames;
			string format 	= string.Format("{0:F2} FPS",fps);
			
			guiText.text 	= format;
			if (fps < 10)
				guiText.material.color = Color.red;
			else 
				if(fps < 30)
					guiText.material.color = Color.yellow;
				else
					guiText.material.color = Color.green;

			// reset variables
			timeleft = updateInterval;
			accum = 0f;
			frames = 0;
		}
	}
}
