/*
 * Switches the parent enemy between walking and running. When a Player-tagged collider enters the
 * trigger, it sets Run and raises the NavMeshAgent speed to 4. When that collider leaves, it
 * restores Walk at speed 2. Awake caches the parent's Animator, agent and optional WanderingAI,
 * and adds a Rigidbody when there is none.
 */
using UnityEngine;

public class PlayerDetection : MonoBehaviour
{
	#region members
	private float RunSpeed = 4f;
	private float WalkSpeed = 2f;
	
	[SerializeField,ReadOnly]
	private Animator anim;

    [SerializeField]
    [ReadOnly]
    private NavMeshAgent agent;
    [SerializeField ,ReadOnly]
	private WanderingAI _wanderingAI;
	#endregion
	#region private methods
	private void Awake()
	{
		anim = GetComponentInParent<Animator>();
		agent = GetComponentInParent<NavMeshAgent>();
		if(GetComponentInParent<WanderingAI>())
		{
			_wanderingAI = GetComponentInParent<WanderingAI>();
		}
		agent.speed = WalkSpeed;
        anim.SetBool("Walk", true);
		
        // Unity sends trigger events only when one of the two colliders has a Rigidbody. Making it
        // kinematic stops physics from moving the object.
        if (!GetComponent<Rigidbody>())
        {
            gameObject.AddComponent<Rigidbody>();
            GetComponent<Rigidbody>().isKinematic = true;
        }
	}
	private void Start()
	{
		// Keeps the walk state set in Awake, so the enemy walks until the player first enters
		// the trigger.
		anim.SetBool("Run", false);
		anim.SetBool("Walk", true);
		agent.speed = WalkSpeed;
	}
	private void OnTriggerEnter(Collider Collide)
	{
		if(Collide.CompareTag("Player") )
		{
			anim.SetBool("Run", true);
			anim.SetBool("Walk", false);
			agent.speed = RunSpeed;
		}
	}
	private void OnTriggerExit(Collider Collide)
	{

		if(Collide.CompareTag("Player"))
		{
			anim.SetBool("Walk", true);
			anim.SetBool("Run", false);
			agent.speed = WalkSpeed;
		}
	}
}
#endregion
