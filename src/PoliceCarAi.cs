/*
 * Steers a NavMeshAgent toward the object tagged Player until it comes within DetectionDistance.
 * At that point it stops the agent and releases PoliceMan by activating it and unparenting it.
 */
using UnityEngine ; 

public class PoliceCarAi : MonoBehaviour 
{ 
	public float DetectionDistance ;
	public GameObject PoliceMan ;
	private UnityEngine.NavMeshAgent _agent;
    private Transform _player;
    private bool lookForPlayer;
    private bool Active;

	// Use this for initialization
	void Start () { 
		_agent = GetComponent<UnityEngine.NavMeshAgent>();
		if(GameObject.FindWithTag("Player")){
			_player = GameObject.FindWithTag("Player").transform;
		}

	} 
	
	// Update is called once per frame
	void Update () { 
		// Active and lookForPlayer are set together and never cleared, so the chase ends for good
		// after detection. Until a Player exists, the lookup is retried every frame.
		if(!lookForPlayer && !Active && _agent.isOnNavMesh){
			if(_player != null){
				_agent.SetDestination(_player.position);
			}else{
				if(!GameObject.FindWithTag("Player")){
					return;
				}
				if(GameObject.FindWithTag("Player")){
				_player = GameObject.FindWithTag("Player").transform;
				}
			}
			}	
			
		
		if(_player != null && Vector3.Distance(transform.position , _player.position) < DetectionDistance && !Active ){
			Active = true;
			lookForPlayer = true;
			_agent.Stop();
			PoliceMan.SetActive(true);
			PoliceMan.transform.SetParent(null);
		}

	}

}
