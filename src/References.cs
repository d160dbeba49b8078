/*
 * Scene-wide registry reached through SingletonForScripts<References>.Instance, plus the physical
 * reactions applied when the player hits props, enemies, vehicles or grabbed humans. Awake gathers
 * the colliders of Road-tagged objects; Start fills the camera follow, points manager, tutorial
 * manager and HUD references and requests an ad. The reaction methods add or wake Rigidbodies,
 * apply impulses, play sounds and Resources effects, and can add score through _pointsmanager, so
 * they need Start to have run first. Each retags its target "Untagged", and coroutines hold back
 * the later steps, such as the vehicle's three-stage teardown.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tactical;
using System.Collections;
using UnityEngine;


public class References : SingletonForScripts<References>
{
    /// <summary>
    /// ApplyCollisionEffectEnemy and its coroutine dereference player and fetch its
    /// PlayerController, so it must be assigned before they run.
    /// </summary>
    [ReadOnly]
    public Transform player;
    [ReadOnly]
    public Animator RoboAnimator;
    [ReadOnly]
    public Animator DragonAnimator;
    [ReadOnly]
    public NPCDetectionManager _npcDetectionManager;
    [ReadOnly]
    public PlayerController _playerController;
    [ReadOnly]
    public RoboAttackController _RoboAttackController;
    [ReadOnly]
    public DinoAttackController _DinoAttackController;
    [ReadOnly]
    public PlayerAttackController _playerAttackController;
    [ReadOnly]
    public HealthController _playerHealthController;
    [ReadOnly]
    public EventHandlerHUD _eventHandlerHUD;
    [ReadOnly]
    public UnityStandardAssets.Utility.SmoothFollowNew smooth_follow;
    [ReadOnly]
    public PointsManager _pointsmanager;
    [ReadOnly]
    public TutorialManager _tutorialManager;
    [ReadOnly]
    public bool isLevelEnded = false;
    /// <summary>
    /// One entry per Road-tagged object, in the order FindGameObjectsWithTag returned them; an
    /// entry is null where that object has no Collider.
    /// </summary>
    [HideInInspector]
    public Collider[] all_ground_colliders;

    //*********** Visual Effects ***********//
    public GameObject[] hit_effects;
    public LayerMask humanAILayerMask;
    public GameObject lightningEffect;
    public EasyMobileJoystick Joystick;
    public GameObject sparks;


    GameObject[] all_ground_tag_gameobjects;
    /// <summary>
    /// Write index for all_ground_colliders; as a field it is never reset, so the fill depends on
    /// GetAllColliderOfTagGround running once, from Awake.
    /// </summary>
    int counter = 0;
    void Awake()
    {
        GetAllColliderOfTagGround();
    }
    void Start()
    {
        // Needs SmoothFollowNew on the main camera and a PointsManager on this same object; until
        // this runs, any score update on _pointsmanager has no target.
        smooth_follow = Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollowNew>();
        _pointsmanager = GetComponent<PointsManager>();
        _tutorialManager = UnityEngine.Object.FindObjectOfType<TutorialManager>();

        // Needs an object tagged Hud; FindWithTag returns null otherwise and the GetComponent call
        // throws.
        _eventHandlerHUD = GameObject.FindWithTag("Hud").GetComponent<EventHandlerHUD>();
        SingeltonBase<AdsManager>.Instance.RequestForAd();
    }
    void GetAllColliderOfTagGround()
    {
        all_ground_tag_gameobjects = GameObject.FindGameObjectsWithTag("Road");
        all_ground_colliders = new Collider[all_ground_tag_gameobjects.Length];
        foreach (GameObject rd in all_ground_tag_gameobjects)
        {
            all_ground_colliders[counter] = rd.GetComponent<Collider>();
            counter++;
        }
    }
    #region Props
    public void ApplyCollisionEffectProps(Collider collide, string propName, int soundID, int force, Transform Objecttransform, string effectPath, bool addScore)
    {
        // StartCoroutine runs ForceDelay up to its first yield before returning, so the body and
        // impulse are applied now, and the retag below also happens now, ahead of the delayed
        // score.
        StartCoroutine(ForceDelay(collide, propName, soundID, force, Objecttransform, effectPath, addScore));
        collide.gameObject.tag = "Untagged";
    }

    private IEnumerator ForceDelay(Collider collide, string propName, int soundID, int force, Transform Objecttransform, string effectPath, bool addScore)
    {

        // Mass 0.01 is set only on a newly added body. An impulse changes velocity by force
        // divided by mass: force 10 gives 10 / 0.01 = 1000 units per second along
        // Objecttransform.forward.
        AttachRigidbody(collide, 0.01f);
        collide.gameObject.GetComponent<Rigidbody>().AddForce(Objecttransform.forward * force, ForceMode.Impulse);
        Destroy(Instantiate(Resources.Load(effectPath), Objecttransform.position, Quaternion.identity), 2);
        SingeltonBase<SoundManager>.Instance.playOtherSound(soundID);
        // Score is added 0.1 s after the hit.
        yield return new WaitForSeconds(0.1f);
        if (addScore)
        {
            _pointsmanager.updateScore(propName);
        }

    }

    /// <summary>
    /// Chosen when a direction is passed. Everything happens at once, with no coroutine. A new body
    /// gets mass 0.5, so force 4 along a unit direction gives a velocity change of 8. Score is off
    /// unless asked for.
    /// </summary>
    public void ApplyCollisionEffectProps(Collider collide, string propName, int soundID, int force, Transform Objecttransform, string effectPath, Vector3 direction, bool addScore = false)
    {
        Destroy(Instantiate(Resources.Load(effectPath), Objecttransform.position, Quaternion.identity), 2);
        SingeltonBase<SoundManager>.Instance.playOtherSound(soundID);
        AttachRigidbody(collide, 0.5f);
        collide.gameObject.GetComponent<Rigidbody>().AddForce(direction * force, ForceMode.Impulse);
        if (addScore)
        {
            _pointsmanager.updateScore(propName);
        }
        collide.gameObject.tag = "Untagged";
    }
    #endregion
    #region Enemy

    public void ApplyCollisionEffectEnemy(Collider collide, Vector3 direction, bool addScore = false)
    {
        // The player stays busy for the 0.3 s wait in ForceDelayEnemy, and the enemy's AI and
        // shooting are cut off right away.
        player.gameObject.GetComponent<PlayerController>().isBusy = true;

        if (collide.gameObject.GetComponent<Shootable>())
        {
            collide.gameObject.GetComponent<Shootable>().enabled = false;
        }
        if (collide.gameObject.GetComponent<UnityEngine.NavMeshAgent>())
        {
            collide.gameObject.GetComponent<UnityEngine.NavMeshAgent>().enabled = false;
        }
        if (collide.gameObject.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>())
        {
            collide.gameObject.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>().enabled = false;
        }
        StartCoroutine(ForceDelayEnemy(collide, direction, addScore));
        collide.gameObject.tag = "Untagged";
    }
    private IEnumerator ForceDelayEnemy(Collider collide, Vector3 direction, bool addScore)
    {
        yield return new WaitForSeconds(0.3f);
        player.gameObject.GetComponent<PlayerController>().isBusy = false;
        if (addScore)
        {
            SingletonForScripts<References>.Instance._pointsmanager.updateScore("human");
        }
        // Contains is case-sensitive, so only names with "Female" spelled this way get the female
        // death sound.
        if (collide.gameObject.name.Contains("Female"))
        {
            SingeltonBase<SoundManager>.Instance.DeathSounds("female");
        }
        else
        {
            SingeltonBase<SoundManager>.Instance.DeathSounds("male");
        }

        // With a RagdollObjectRefrence the direction goes to ActivateRagdoll; otherwise the enemy
        // is flung as one rigid body and its Animator plays "Die".
        if (collide.gameObject.GetComponent<RagdollObjectRefrence>())
        {
            collide.gameObject.GetComponent<RagdollObjectRefrence>().ActivateRagdoll(direction);
        }
        else
        {
            if (collide.gameObject.GetComponent<Shootable>())
            {
                collide.gameObject.GetComponent<Shootable>().enabled = false;
            }
            if (collide.gameObject.GetComponent<UnityEngine.NavMeshAgent>())
            {
                collide.gameObject.GetComponent<UnityEngine.NavMeshAgent>().enabled = false;
            }
            if (collide.gameObject.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>())
            {
                collide.gameObject.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>().enabled = false;
            }
            if (collide.gameObject.GetComponent<Rigidbody>())
            {
                collide.gameObject.GetComponent<Rigidbody>().isKinematic = false;
                collide.gameObject.GetComponent<Rigidbody>().AddForce(direction * 15, ForceMode.Impulse);
                // Torque is about the player's right axis, which tips the enemy over in the
                // player's facing direction.
                collide.gameObject.GetComponent<Rigidbody>().AddTorque(SingletonForScripts<References>.Instance.player.right * 15, ForceMode.Impulse);
            }
            // GetComponentInChildren also searches the enemy itself, so a ParticleSystem on the
            // root would deactivate the whole enemy.
            if (collide.gameObject.GetComponentInChildren<ParticleSystem>())
            {
                collide.gameObject.GetComponentInChildren<ParticleSystem>().gameObject.SetActive(false);
            }
            collide.gameObject.GetComponent<Animator>().SetBool("Die", true);
        }
    }

    #endregion
    #region Vehicle

    /// <summary>
    /// Adds a body if none exists, then lifts the vehicle, spins it about its own right axis and
    /// pushes it along direction, each as an impulse. Its traffic and navigation control is then
    /// stopped, and DestroyCar starts its teardown.
    /// </summary>
    public void ApplyCollisionEffectVehicle(Collider collide, Vector3 direction, bool addScore = false)
    {
        SingeltonBase<SoundManager>.Instance.playOtherSound(5);
        if (!collide.gameObject.GetComponent<Rigidbody>())
        {
            collide.gameObject.AddComponent<Rigidbody>();
        }
        // Done before the body is made dynamic, so a BoxCollider fits the mesh before physics acts
        // on it.
        ResetColliderValues(collide);
        collide.GetComponent<Rigidbody>().isKinematic = false;
        collide.GetComponent<Rigidbody>().AddForce(collide.transform.up * 5, ForceMode.Impulse);
        collide.GetComponent<Rigidbody>().AddTorque(collide.transform.right * 15, ForceMode.Impulse);
        collide.GetComponent<Rigidbody>().AddForce(direction * 5, ForceMode.Impulse);
        if (collide.GetComponent<TrafficAI>())
        {
            collide.GetComponent<TrafficAI>().active = false;
        }
        if (collide.GetComponent<UnityEngine.NavMeshAgent>())
        {
            collide.GetComponent<UnityEngine.NavMeshAgent>().enabled = false;
        }
        StartCoroutine(DestroyCar(collide));

    }
    #endregion
    #region Humanoid
    public void ApplyGrabEffect(Collider collide, GameObject parent, bool addScore)
    {
        if (addScore)
        {
            SingletonForScripts<References>.Instance._pointsmanager.updateScore("human");
        }
        if (collide.gameObject.name.Contains("Female"))
        {
            SingeltonBase<SoundManager>.Instance.DeathSounds("female");
        }
        else
        {
            SingeltonBase<SoundManager>.Instance.DeathSounds("male");
        }
        if (collide.gameObject.GetComponent<Shootable>())
        {
            collide.gameObject.GetComponent<Shootable>().enabled = false;
        }
        if (collide.gameObject.GetComponent<UnityEngine.NavMeshAgent>())
        {
            collide.gameObject.GetComponent<UnityEngine.NavMeshAgent>().enabled = false;
        }
        if (collide.gameObject.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>())
        {
            collide.gameObject.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>().enabled = false;
        }
        // Attaches the grabbed body at parent's origin, keeping its own rotation.
        collide.gameObject.transform.SetParent(parent.transform);
        collide.gameObject.transform.localPosition = Vector3.zero;
        collide.gameObject.GetComponent<Animator>().SetBool("Grab", true);
        // Particles spawn at 2 s, while the body still exists, since Destroy takes it at 2.5 s;
        // they are cleared 2 s after that.
        StartCoroutine(initMaleParts(collide.gameObject));
        Destroy(collide.gameObject, 2.5f);
    }

    IEnumerator initMaleParts(GameObject enemy)
    {
        yield return new WaitForSeconds(2f);
        GameObject Male_Particles = (GameObject)Instantiate(Resources.Load("Effects/MaleParts"), enemy.transform.position, Quaternion.identity);
        Destroy(Male_Particles, 2f);
    }
        #endregion
        /// <summary>
        /// A newly added BoxCollider is sized by Unity to the object's mesh bounds. Its size and
        /// center are copied onto the collider only when its exact type is BoxCollider, so
        /// subclasses and other shapes are untouched. The temporary collider is removed at frame
        /// end.
        /// </summary>
        void ResetColliderValues(Collider collide)
    {
        BoxCollider temp = collide.gameObject.AddComponent<BoxCollider>();
        Vector3 Size = temp.size;
        Vector3 Center = temp.center;

        if (collide.GetType() == typeof(BoxCollider))
        {
            BoxCollider boxColls = (BoxCollider)collide;
            boxColls.center = Center;
            boxColls.size = Size;
        }
        Destroy(temp);
    }

    /// <summary>
    /// Three 4 s stages: at 4 s an explosion spawns and the child parts get bodies, at 8 s
    /// collisions are switched off, and at 12 s the vehicle is destroyed.
    /// </summary>
    IEnumerator DestroyCar(Collider col)
    {
        yield return new WaitForSeconds(4);
        // Unity's null check is true once the collider or its object is destroyed, so each stage
        // stops if the vehicle is already gone.
        if (!col)
        {
            yield break;
        }
        Instantiate(Resources.Load("Effects/Explosion"), col.transform.position, Quaternion.identity);
        for (int i = 0; i < col.gameObject.transform.childCount; i++)
        {
            // The BoxCollider check is nested, so a child that already has a Rigidbody gets no
            // collider added either.
            if (!col.transform.GetChild(i).gameObject.GetComponent<Rigidbody>())
            {
                col.transform.GetChild(i).gameObject.AddComponent<Rigidbody>();
                if (!col.transform.GetChild(i).gameObject.GetComponent<BoxCollider>())
                {
                    col.transform.GetChild(i).gameObject.AddComponent<BoxCollider>();
                }
            }
        }
        yield return new WaitForSeconds(4);
        if (!col)
        {
            yield break;
        }
        // Turns off the vehicle's collider and every direct child's BoxCollider, so none of them
        // collide with anything from here on.
        col.enabled = false;
        for (int i = 0; i < col.gameObject.transform.childCount; i++)
        {
            if (col.transform.GetChild(i).gameObject.GetComponent<BoxCollider>())
            {
                col.transform.GetChild(i).gameObject.GetComponent<BoxCollider>().enabled = false;
            }
        }
        yield return new WaitForSeconds(4);
        if (col)
        {
            Destroy(col.gameObject);
        }
    }

    private void AttachRigidbody(Collider collide)
    {
        if (!collide.gameObject.GetComponent<Rigidbody>())
        {
            collide.gameObject.AddComponent<Rigidbody>();
        }
    }
    /// <summary>
    /// Mass, and drag in the three-argument overload, are set only on a body added here; an
    /// existing Rigidbody keeps its own values.
    /// </summary>
    private void AttachRigidbody(Collider collide, float mass)
    {
        if (!collide.gameObject.GetComponent<Rigidbody>())
        {
            collide.gameObject.AddComponent<Rigidbody>();
            var data = collide.gameObject.GetComponent<Rigidbody>();
            data.mass = mass;
        }
    }

    private void AttachRigidbody(Collider collide, float mass, float drag)
    {
        if (!collide.gameObject.GetComponent<Rigidbody>())
        {
            collide.gameObject.AddComponent<Rigidbody>();
            var data = collide.gameObject.GetComponent<Rigidbody>();
            data.mass = mass;
            data.drag = drag;
        }
    }
    /// <summary>
    /// Same rules as the Collider overloads, taking the object from a CharacterController hit.
    /// </summary>
    private void AttachRigidbody(ControllerColliderHit collide)
    {
        if (!collide.gameObject.GetComponent<Rigidbody>())
        {
            collide.gameObject.AddComponent<Rigidbody>();
        }
    }
    private void AttachRigidbody(ControllerColliderHit collide, float mass)
    {
        if (!collide.gameObject.GetComponent<Rigidbody>())
        {
            collide.gameObject.AddComponent<Rigidbody>();
            var data = collide.gameObject.GetComponent<Rigidbody>();
            data.mass = mass;
        }
    }

    private void AttachRigidbody(ControllerColliderHit collide, float mass, float drag)
    {
        if (!collide.gameObject.GetComponent<Rigidbody>())
        {
            collide.gameObject.AddComponent<Rigidbody>();
            var data = collide.gameObject.GetComponent<Rigidbody>();
            data.mass = mass;
            data.drag = drag;
        }
    }

}
