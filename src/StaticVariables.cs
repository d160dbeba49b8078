using UnityEngine;

/// <summary>
/// Process-wide values shared across scenes; 0 and false until assigned.
/// </summary>
public class StaticVariables : MonoBehaviour {
	public static int SystemMemorySize;
	public static int videoGraphicsMemorySize;
	public static bool supportShadows;
	public static bool onlyOnce;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}



}
