/*
 * Click state machine: the first click starts recording only after OnReadyForRecording(true), the
 * second marks it stopped, and later clicks do nothing.
 */
using UnityEngine;

public class RecordingScript : MonoBehaviour {
	
	bool recording = false;
	bool stopped = false;
	bool canRecord = false;

	public void OnReadyForRecording(bool enabled)
	{
		if(enabled){
			canRecord = true;
		}
	}

	// Use this for initialization
	void Start () {
	
	}

	public void recordingClicked(){

		if(!recording){
			
			if(canRecord){
				recording = true;
			}
		}else if(!stopped){
			stopped = true;
		}else {

		}

		
	}
}
