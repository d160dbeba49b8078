/*
 * Runs an enemy tank that chases and shoots the player. Each frame it checks the player's
 * distance. Inside movementEyeRange it locks onto the player and drives the NavMeshAgent toward it
 * while spinning the wheels. Inside the shorter firingEyeRange, and only during gameplay, it fires
 * on a cooldown and eases the turret toward the player. Collisions with tagged street props give
 * them a Rigidbody where needed, push them along the tank's forward direction and untag them.
 */
using UnityEngine;


using UnityEngine.UI;
public class NPCTank : MonoBehaviour
{

    public float wheelsRotationSpeed = 10;
    public float tankTurretRotationSpeed = 7;
    public GameObject bulletEffect;
    public float movementEyeRange = 20;
    public float firingEyeRange = 15;
    public Transform tankTurret;
    public Transform[] firingTransform;
    public Transform[] wheels;

    NavMeshAgent navmeshAgent;
    Rigidbody rigidbody;

    [HideInInspector]
    public Transform target;

    Vector3 difference;
    Quaternion lookAt;

    /// <summary>
    /// Cooldown in seconds. It starts at zero, so the tank fires on its first frame in firing
    /// range.
    /// </summary>
    float firingTime;



    void Start()
    {
        navmeshAgent = GetComponent<NavMeshAgent>();
    }

    void Update()
    {
        MovingEye();
    }

    void MovingEye()
    {
        if (Vector3.Distance(transform.position, SingletonForScripts<References>.Instance.player.transform.position) < movementEyeRange)
        {
            if (!target)
            {

                target = SingletonForScripts<References>.Instance.player.transform;
            }

            Movement();
            FiringEye();
        }

    }

    void Movement()
    {
        // The wheels spin only while the agent is at least 1 unit from its destination. The
        // destination is refreshed every frame so the tank follows the moving target.
        if (!DestinationReached())
        {
            WheelsRotation();
        }
        navmeshAgent.SetDestination(target.position);
    }

    bool DestinationReached()
    {
        if (Vector3.Distance(navmeshAgent.destination, transform.position) < 1)
        {
            return true;
        }
        return false;
    }

    void WheelsRotation()
    {
        if (wheels.Length < 1)
        {
            return;
        }
        for (int i = 0; i < wheels.Length; i++)
        {
            // Each wheel turns a fixed angle per frame about its local x axis, so spin speed
            // depends on frame rate. For example, 10 degrees per frame at 60 frames per second is
            // 600 degrees per second.
            wheels[i].Rotate(wheelsRotationSpeed, 0, 0);
        }

    }

    void FiringEye()
    {
        // Firing needs the player inside firingEyeRange (15 by default), which is tighter than the
        // 20 used for chasing.
        if (Vector3.Distance(transform.position, SingletonForScripts<References>.Instance.player.transform.position) < firingEyeRange)
        {
            if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
            {
                Fire();
                TurretRotation();
            }
            else
            {
                Debug.Log("Tanks stopped firing");
            }
        }
    }

    void TurretRotation()
    {
        difference = SingletonForScripts<References>.Instance.player.transform.position - tankTurret.position;
        lookAt = Quaternion.LookRotation(difference);
        // Dropping the x and z components leaves a rotation about the vertical axis, so the turret
        // turns horizontally only.
        lookAt.x = lookAt.z = 0;
        // Each frame Slerp covers a fraction of the remaining angle equal to deltaTime times the
        // rotation speed. For example, 0.02 seconds times 7 gives 14 percent.
        tankTurret.rotation = Quaternion.Slerp(tankTurret.rotation, lookAt, Time.deltaTime * tankTurretRotationSpeed);
    }
    

    void Fire()
    {
        firingTime -= Time.deltaTime;

        // After firing, the timer restarts at 3 seconds, so each transform in firingTransform
        // spawns one bulletEffect every 3 seconds.
        if (firingTime < 0)
        {
            firingTime = 3f;
            for (int i = 0; i < firingTransform.Length; i++)
            {
                Instantiate(bulletEffect, firingTransform[i].position, firingTransform[i].rotation);
            }

        }
    }

    void OnCollisionEnter(Collision collide)
    {
        switch(collide.gameObject.tag)
        {
            case "Bench":
                AttachRigidbody(collide);
                collide.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 10f, ForceMode.Impulse);
                // Untagging makes each prop react only once, because later collisions fall through
                // the switch.
                collide.gameObject.tag = "Untagged";
                break;
            case "Fences":
                AttachRigidbody(collide);
                collide.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 10f, ForceMode.Impulse);
                collide.gameObject.tag = "Untagged";
                break;
            case "Lights":
                // Sparks last 2 seconds, and a light that has no Rigidbody gets one with mass 0.5.
                GameObject Spark = Instantiate(Resources.Load("Effects/Sparks"), transform.position, Quaternion.identity) as GameObject;
                Destroy(Spark, 2f);
                AttachRigidbody(collide, 0.5f);
                collide.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 10f, ForceMode.Impulse);
                collide.gameObject.tag = "Untagged";
                break;
            case "TrashCans":
                // Trash cans get no Rigidbody here, so they must already have one.
                collide.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 4f, ForceMode.Impulse);
                collide.gameObject.tag = "Untagged";
                break;
            case "MailBox":
                AttachRigidbody(collide);
                collide.gameObject.tag = "Untagged";
                break;
            case "StreetPhone":
                collide.gameObject.tag = "Untagged";
                break;
            case "Hydrant":
                GameObject WaterEffect = Instantiate(Resources.Load("Effects/HydrantWaterEffect"), transform.position, Quaternion.identity) as GameObject;
                // The water effect spawns at the tank's position and lasts 10 seconds.
                Destroy(WaterEffect, 10f);
                collide.gameObject.tag = "Untagged";
                break;
            case "Tree":
                AttachRigidbody(collide, 0.5f);
                collide.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 8f, ForceMode.Impulse);
                collide.gameObject.tag = "Untagged";
                break;
        }
    }

    void AttachRigidbody(Collision collide)
    {
        if (!(collide.gameObject.GetComponent<Rigidbody>()))
        {
            collide.gameObject.AddComponent<Rigidbody>();
        }
    }

    void AttachRigidbody(Collision collide, float mass)
    {
        // Mass, and drag in the overload below, is set only on a newly added Rigidbody. An
        // existing Rigidbody keeps its own values.
        if (!(collide.gameObject.GetComponent<Rigidbody>()))
        {
            collide.gameObject.AddComponent<Rigidbody>();
            Rigidbody rigi = collide.gameObject.GetComponent<Rigidbody>();
            rigi.mass = mass;
        }
    }

    void AttachRigidbody(Collision collide, float mass, float drag)
    {
        if (!(collide.gameObject.GetComponent<Rigidbody>()))
        {
            collide.gameObject.AddComponent<Rigidbody>();
            Rigidbody rigi = collide.gameObject.GetComponent<Rigidbody>();
            rigi.mass = mass;
            rigi.drag = drag;
        }
    }
}
