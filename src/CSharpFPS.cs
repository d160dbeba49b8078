/*
 * Shows a running frame rate in this object's Text and asks the engine for 60 frames per second.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class CSharpFPS : MonoBehaviour
{
	public float updateInterval = 0.5F;
	private float accum = 0; 
	private float frames = 0; 
	private float timeleft;
	Text fps;
	
	void  Start()
	{
		fps = GetComponent<Text>();
		if( !fps ) 
		{
		    print ("FramesPerSecond needs a GUIText component!");
		    return;
		}
			
		Application.targetFrameRate = 60;
		timeleft = updateInterval;
	}
		
	void Update()
	{
		timeleft -= Time.deltaTime;
		// Sums per-frame rates: deltaTime 0.02 at timeScale 1 adds 50, so the label shows their
		// mean.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		if( timeleft <= 0.0 ) 
		{
		    // display two fractional digits (f2 format)
		    fps.text = "FPS = " + (accum/frames).ToString("f2");
		timeleft = updateInterval;
		accum = 0.0F;
		frames = 0;
		}
	}
}
