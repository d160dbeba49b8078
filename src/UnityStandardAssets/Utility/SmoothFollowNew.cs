/*
 * Drives a follow camera around the object named "EmptyBody". FixedUpdate places the camera
 * distance behind it, damps yaw toward the target's yaw plus RotationY and damps height toward the
 * target height plus height. It looks at the target unless Free is set. Update eases the field of
 * view by RoboAnimator's "motion" parameter unless LevelComp is set. The private helpers move
 * EmptyBody and adjust distance and RotationY, which changes the pose FixedUpdate computes.
 */
using System;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class SmoothFollowNew : MonoBehaviour
	{
		// The target we are following
		
		[SerializeField]
		public Transform target ; 

		private Transform camera_switch_point_super_villian_fight ; 

		// The distance in the x-z plane to the target
		public float distance = 11.0f ; 
		// the height we want the camera to be above the target
		public float height = 6.0f ; 
		/// <summary>
		/// Both field-of-view targets are 40, so either branch of MoveCameraFieldOfView converges
		/// on 40.
		/// </summary>
		private float idleFieldofView = 40 ; 
		private float walkFiedlofView = 40 ; 
		// variables for different points of rotating the camera cinematic
		private Vector3 empty_body_original_position ; 
		private Quaternion empty_body_original_rotation ; 
		private float originalDistance ; 
		private float idleDistance ; 


		public float RotationY ; 

		public float rotationDamping ; 

		public float heightDamping ; 


		/////
		public bool Free = false; 
		public bool LevelComp = false;
		public bool isFightSequence ; 
        private bool isGameplayScene;

		/// <summary>
		/// isGameplayScene becomes true only when an EventHandlerHUD exists at Awake.
		/// </summary>
		private void Awake(){
			var handler = FindObjectOfType<EventHandlerHUD>();
			if(handler){
				isGameplayScene = true;
			}
		}

        
        // Use this for initialization
        void Start()
        {
			isFightSequence = false;
            // Objects named "EmptyBody" and "camera_switch_point_super_villian_fight" must exist,
            // because reading .transform from a failed Find throws.
            target = GameObject.Find("EmptyBody").transform;
			empty_body_original_position = target.localPosition; 
			empty_body_original_rotation = target.localRotation;
			originalDistance = distance;
			// With the default distance of 11, idleDistance is 9.
			idleDistance = distance - 2.0f;
			camera_switch_point_super_villian_fight = GameObject.Find("camera_switch_point_super_villian_fight").transform;

        }

		void Update (){
			if(!LevelComp) 
			MoveCameraFieldOfView();
		}

		void FixedUpdate() {
			if(!target){
				target = GameObject.Find("EmptyBody").transform;
			}
			if (!target) 
				return ; 

			resetY();
			// Calculate the current rotation angles 
			var wantedRotationAngle = target.eulerAngles.y ; 
			var wantedHeight = target.position.y + height ; 

			var currentRotationAngle = transform.eulerAngles.y ; 
			var currentHeight = transform.position.y ; 

			
			// Damp the rotation around the y-axis
			if(!Free)
			{
			// Inside FixedUpdate, Time.deltaTime returns the fixed step. For example, with damping
			// 5 and a step of 0.02, the camera closes 10% of the angle gap each step.
			currentRotationAngle = Mathf .LerpAngle ( currentRotationAngle , wantedRotationAngle + RotationY , rotationDamping * Time .deltaTime ) ; 
			}
			// With Free set, yaw and height stay where they are, but the camera still tracks the
			// target's position at distance.
			if(Free)
			{
			currentRotationAngle = currentRotationAngle;
			}

			// Damp the height
			if(!Free)
			{
				currentHeight = Mathf .Lerp ( currentHeight , wantedHeight , heightDamping * Time .deltaTime ) ; 
			}
			if(Free)
			{
				currentHeight = currentHeight;
			}

			// Convert the angle into a rotation
			var currentRotation = Quaternion .Euler ( 0 , currentRotationAngle , 0 ) ; 
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform .position = target .position ; 
			transform .position -= currentRotation * Vector3 .forward * distance ; 

			// Set the height of the camera
			transform .position = new Vector3 ( transform .position .x , currentHeight , transform .position .z ) ; 
			if(!Free)
			{
			// Always look at the target
			transform .LookAt ( target ) ; 
			}
		} 

		/// <summary>
		/// Wraps RotationY. Values beyond ±360 reset to 0, and values beyond ±180 jump to the
		/// opposite bound. For example, 400 becomes 0, 200 becomes -180 and -190 becomes 180.
		/// </summary>
		void resetY()
		{
			if (RotationY > 360)
				RotationY = 0; 
			else if (RotationY < -360)
				RotationY = 0; 

				
			if( RotationY > 180 )
			RotationY = -180;

			if(RotationY < -180)
			RotationY = 180;
		}

		/// <summary>
		/// Eases EmptyBody toward the fight switch point in world space, at 3 times deltaTime per
		/// call, and looks the point up again if it is lost.
		/// </summary>
		private void MoveEmptyBodyForFightSequence(){
			if(!camera_switch_point_super_villian_fight){
				camera_switch_point_super_villian_fight = GameObject.Find("camera_switch_point_super_villian_fight").transform;
			}
			target.position = Vector3.Lerp(target.position , camera_switch_point_super_villian_fight.position , Time.deltaTime * 3.0f);
			target.rotation = Quaternion.Slerp(target.rotation , camera_switch_point_super_villian_fight.rotation , Time.deltaTime * 3.0f);
		}

		/// <summary>
		/// Eases EmptyBody back to its saved local pose. Distance heads to idleDistance while
		/// RoboAnimator's layer 0 is in the Idle state, and to originalDistance otherwise.
		/// </summary>
		private void MoveBackToOriginalTransform(){
			target.localPosition = Vector3.Lerp(target.localPosition , empty_body_original_position , Time.deltaTime * 2.0f);
			target.localRotation = Quaternion.Slerp(target.localRotation , empty_body_original_rotation , Time.deltaTime * 3.0f);
			if(SingletonForScripts<References>.Instance.RoboAnimator.GetCurrentAnimatorStateInfo(0).IsName("Idle")){
				distance = Mathf.Lerp(distance , idleDistance , Time.deltaTime);
			}else{
				distance = Mathf.Lerp(distance , originalDistance , Time.deltaTime * 2.0f);
			}
		}

		/// <summary>
		/// The lerp target moves with the current value, so these never settle. With a deltaTime of
		/// 0.02, each call raises EmptyBody 0.04 and adds 0.12 to distance, while RotationY
		/// approaches 90.
		/// </summary>
		private void MoveEmptyBodyUp(){
			target.localPosition = Vector3.Lerp(target.localPosition , target.localPosition + new Vector3(0 , 1 , 0) , Time.deltaTime * 2.0f);
			distance = Mathf.Lerp(distance , distance + 3.0f , Time.deltaTime * 2.0f);
			RotationY = Mathf.Lerp(RotationY , 90 , Time.deltaTime * 2.0f);
		}

		private void MoveCameraFieldOfView() { 
			// The check is for an exact 0, so any nonzero motion value takes the walk branch.
			if(SingletonForScripts<References>.Instance.RoboAnimator.GetFloat("motion") == 0.0f ) { 
				GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView , idleFieldofView , Time.deltaTime * 0.8f); 
			} 
			
			if(SingletonForScripts<References>.Instance.RoboAnimator.GetFloat("motion") != 0.0f ) { 
				GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView , walkFiedlofView , Time.deltaTime * 0.8f); 
			} 
		} 
	}
}
