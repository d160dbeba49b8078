using UnityEngine;

public class MissionObjective : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Invoke ("instantiateMissionObjective", 1);
	}
	//load mission objective 
	void instantiateMissionObjective ()
	{
		Instantiate (Resources.Load ("uGUIMenus/MissionTypeWriter"));
	}
}
