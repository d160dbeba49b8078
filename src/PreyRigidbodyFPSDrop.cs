/*
 * Once at Start, adds a RigidBodyFPSDrop component to each active object in this hierarchy that
 * has a Rigidbody, this object included.
 */
using UnityEngine ; 

public class PreyRigidbodyFPSDrop : MonoBehaviour 
{ 
	private Rigidbody[] bodies ; 

    void Start ( ) 
	{ 
		bodies = GetComponentsInChildren < Rigidbody > ( ) ; 

		for ( int i = 0 ; 
		i < bodies . Length ; 
		i ++ ) 
		{ 
			bodies [ i ] . gameObject . AddComponent < RigidBodyFPSDrop > ( ) ; 
		} 
	} 
}
