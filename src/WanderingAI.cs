/*
 * Keeps a NavMeshAgent wandering. Each time the component is enabled, it picks a random point on
 * the NavMesh within wanderRadius. Update picks a new point once the agent is within 1 unit of its
 * destination or has no path.
 */
using UnityEngine;

public class WanderingAI : MonoBehaviour
{
    private NavMeshAgent agent;
    private float timer;
    public float wanderRadius = 200f;
    private Vector3 newPos;
	

    void Start()
    {
		
    }
    private void OnEnable()
    {
        agent = GetComponent<NavMeshAgent>();
        agent.enabled = true;
		newPos = RandomNavSphere(transform.position, wanderRadius, -1);
        agent.SetDestination(newPos);
    }
    void Update()
    {
        if (agent.isActiveAndEnabled)
        {
            if (Vector3.Distance(transform.position, agent.destination) < 1 || !agent.hasPath)
            {
				newPos = RandomNavSphere(transform.position, wanderRadius, -1);
                agent.SetDestination(newPos);
            }
        }
    }
    public Vector3 RandomNavSphere(Vector3 origin, float dist, int layermask)
    {
        Vector3 randDirection = Random.insideUnitSphere * dist;
        randDirection += origin;
		NavMeshHit navHit;
        // A layermask of -1 accepts every NavMesh area, and the sample searches up to dist from
        // the random point.
        NavMesh.SamplePosition(randDirection, out navHit, dist, layermask);//For storage of point about where navmesh located and it returns true,false for successful fetch
        return navHit.position;
    }
}
