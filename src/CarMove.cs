/*
 * Drives a car along a chain of waypoints and knocks it away when the player hits it. Awake
 * collects the children of PointsParent as the route and aims at the one at index. Update then
 * moves the car there at 10 units per second, keeping its own height. Each trigger tagged Waypoint
 * advances the target, and passing the last one sets StopCar. A collision with the Player spawns a
 * fire effect on the car and pushes its rigidbody up and along the player's facing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarMove : MonoBehaviour {

    [HideInInspector]
	public bool StopCar = false;
    /// <summary>
    /// Route in hierarchy order; index selects the current target, so the children must be ordered
    /// along the path.
    /// </summary>
    private GameObject[] Points;
    public GameObject PointsParent;
    /// <summary>
    /// Uses the car's own y, so movement stays on the horizontal plane.
    /// </summary>
    private Vector3 TargetPosition;    
    GameObject playerObject;
    Transform playerTransform;
    GameObject carObject;
    Transform carTransform;
    
    /// <summary>
    /// Starting waypoint; Awake reads Points[index], so PointsParent needs more than index
    /// children.
    /// </summary>
    public int index = 0;
    GameObject carEffect,carEffectObject;

    // Use this for initialization
    void Awake () {        
        GetPoints();
        // For example, a point at (5, 0, 20) with the car at y = 1 gives a target of (5, 1, 20).
        TargetPosition = new Vector3(Points[index].transform.position.x, transform.position.y, Points[index].transform.position.z);
    }
  
    void GetPoints()
    {
        Points = new GameObject[PointsParent.transform.childCount];
        for (int i = 0; i < PointsParent.transform.childCount; i++)
        {
            Points[i] = PointsParent.transform.GetChild(i).gameObject;
        }
    }
    // Use this for initialization
    void Start()
    {
        // Loaded once here and reused for every player collision, so it must be loaded before the
        // first hit.
        carEffect = (GameObject)Resources.Load("Effects/Fire2");
    }


	// Update is called once per frame
	void Update () {
        if (!StopCar)
        {
            // MoveTowards never overshoots; at 60 fps each step is about 0.167 units, and the car
            // rests on the target until a waypoint trigger moves it on.
            transform.position = (Vector3.MoveTowards(transform.position, TargetPosition, Time.deltaTime * 10f));
        }
           
	}
	/// <summary>
	/// With 3 points, index goes 0→1→2→3; at 3 StopCar is set and the target stays on the last
	/// point.
	/// </summary>
	void AssignTarget()
	{
		index++;

		if(index >= Points.Length)
		{
			StopCar = true;		
		}
        if (index < Points.Length)
        {
            TargetPosition = new Vector3(Points[index].transform.position.x, transform.position.y, Points[index].transform.position.z);          
        }

    }

	void OnTriggerEnter(Collider col)
	{
		// Any Waypoint trigger advances the index by one, whichever waypoint it is.
		if(col.gameObject.CompareTag("Waypoint"))
		{
			AssignTarget();
		}
	}
    void OnCollisionEnter(Collision collide)
    {
        if (collide.gameObject.CompareTag("Player"))
        {
            carObject = gameObject;
            carTransform = carObject.transform;
            playerObject = collide.gameObject;
            playerTransform = playerObject.transform;
            // Each player collision spawns another effect; parenting it to the car makes it follow
            // the car's flight.
            carEffectObject = Instantiate(carEffect);
            carEffectObject.transform.position = carObject.transform.position;
            carEffectObject.transform.parent = carObject.transform;
            
            // Applies 180 up plus 120 along the player's forward, in the default force mode.
            carObject.GetComponent<Rigidbody>().AddForce(carTransform.up * 180 + playerTransform.forward * 120);
        }
    }

}
