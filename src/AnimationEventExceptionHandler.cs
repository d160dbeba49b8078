/*
 * Gives the swim-stroke animation events empty methods to call.
 */
using UnityEngine;

public class AnimationEventExceptionHandler : MonoBehaviour {
	public void endSwimStroke(){

	}

	public void startSwimStroke(){
		
	}
}
