using UnityEngine;

public class PlayMovie : MonoBehaviour {
	// Use this for initialization
	void Start () {
        Handheld.PlayFullScreenMovie(
            "TestVideo.mp4", 
            Color.black,
            FullScreenMovieControlMode.Full,
            FullScreenMovieScalingMode.Fill);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
