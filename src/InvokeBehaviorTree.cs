/*
 * Turns enemy AI on only while enemies are inside this trigger volume. At start, every object
 * tagged Enemy has its Animator, NavMeshAgent and WanderingAI switched off. Entering the trigger
 * switches these back on, plus a BehaviorTree if present, and leaving switches them off again.
 * Objects tagged SuperVillian are handled the same way, but with the Animator, NavMeshAgent and
 * BehaviorTree.
 */
using UnityEngine;
using Pathfinding;
using BehaviorDesigner.Runtime;


public class InvokeBehaviorTree : MonoBehaviour {


	void Start () {
		// Only active objects tagged Enemy at start are found; objects tagged SuperVillian are not
		// switched off here.
		foreach(GameObject g in GameObject.FindGameObjectsWithTag("Enemy"))
		{
			g.GetComponent<Animator>().enabled= false;
			g.GetComponent<NavMeshAgent>().enabled=false;
			g.GetComponent<WanderingAI>().enabled=false;
        }

	}

    void OnTriggerEnter(Collider other)
	{
        // Unity still sends trigger messages to disabled components, so this check lets disabling
        // this component stop it from toggling AI.
        if (!enabled)
        {
            return;
        }
		// Objects whose name contains "Tutorial Human" are never switched on by this trigger.
		if(other.gameObject.name.Contains ("Tutorial Human")) {
			return;
		}
		if (other.gameObject.tag=="Enemy")
		{
			if(other.gameObject.GetComponent<Animator>())
			{
				other.gameObject.GetComponent<Animator>().enabled=true;
			}
			if(other.gameObject.GetComponent<NavMeshAgent>())
			{
				other.gameObject.GetComponent<NavMeshAgent>().enabled=true;
			}
			if(other.gameObject.GetComponent<WanderingAI>())
			{
				other.gameObject.GetComponent<WanderingAI>().enabled=true;
			}
			if(other.gameObject.GetComponent<BehaviorTree>())
            {
                other.gameObject.GetComponent<BehaviorTree>().enabled = true;
            }
            other.gameObject.GetComponent<Animator>().enabled = true;


        }
		if(other.gameObject.tag == "SuperVillian")
		{
			if(other.gameObject.GetComponent<NavMeshAgent>())
			{
				other.gameObject.GetComponent<NavMeshAgent>().enabled=true;
			}
			if(other.gameObject.GetComponent<Animator>())
			{
				other.gameObject.GetComponent<Animator>().enabled=true;
			}
			if(other.gameObject.GetComponent<BehaviorTree>())
            {
                other.gameObject.GetComponent<BehaviorTree>().enabled = true;
            }
		}



	}
	void OnTriggerExit(Collider other)
	{
        if (!enabled)
        {
            return;
        }
        if (other.gameObject.tag=="Enemy")
		{
			if(other.gameObject.GetComponent<Animator>())
			{
				other.gameObject.GetComponent<Animator>().enabled=false;
			}
			if(other.gameObject.GetComponent<NavMeshAgent>())
			{
				other.gameObject.GetComponent<NavMeshAgent>().enabled=false;
			}
			if(other.gameObject.GetComponent<WanderingAI>())
			{
				other.gameObject.GetComponent<WanderingAI>().enabled=false;
			}
			other.gameObject.GetComponent<Animator>().enabled=false;
		}
		// Leaving the volume turns a SuperVillian's BehaviorTree, NavMeshAgent and Animator off
		// again.
		if(other.gameObject.tag == "SuperVillian")
		{
			if(other.gameObject.GetComponent<BehaviorTree>())
			{
				other.gameObject.GetComponent<BehaviorTree>().enabled=false;
			}
			if(other.gameObject.GetComponent<NavMeshAgent>())
			{
				other.gameObject.GetComponent<NavMeshAgent>().enabled=false;
			}
			if(other.gameObject.GetComponent<Animator>())
			{
				other.gameObject.GetComponent<Animator>().enabled=false;
			}
		}
	}
}
