/*
 * Sends this alien's NavMeshAgent toward the nearest object tagged Human, or to a random point
 * when there are none. The target is chosen once, in Start, and is not changed afterwards.
 */
using UnityEngine;

public class AliensAI : MonoBehaviour
{
	private GameObject[] humans;
	private Transform target;
	private NavMeshAgent agent;

	void Start ()
	{
		agent = GetComponent<NavMeshAgent>();
		target = null;
		humans = GameObject.FindGameObjectsWithTag("Human");
		target = GetNearestHuman();

		Vector3 destination;
		if(target == null)
		{
			// With no human found, the destination is a random point within 15 units of the world
			// origin, not of the alien.
			destination = Random.insideUnitSphere * 15.0f;
		}
		else
		{
			destination = target.position;
		}
		agent.SetDestination(destination);
	}
	
	void Update ()
	{
	
	}

	private Transform GetNearestHuman()
	{
		float distance = Mathf.Infinity;
		Transform rval = null;

		for(int i = 0; i<humans.Length; i++)
		{
			float d = Vector3.Distance(humans[i].transform.position, transform.position);
			if(d<distance)
			{
				distance = d;
				rval = humans[i].transform;
			}
		}
		return rval;
	}
}
