/*
 * Turns the player's attack animations into damage, physics reactions, effects and score for
 * nearby tagged objects. AttackTarget handles hit, kill and stomp attacks through one overlap
 * sphere and branches on each collider's tag. The squash attack pushes two preset collider arrays
 * sideways. The two spell attacks run in two phases: SpellAttack1 or SpellAttack2 gathers targets
 * into allTargetedColliders, freezes them and starts endless coroutines that float them. The
 * matching animation event then stops those coroutines and launches the same list through
 * AttackObjects. Points are summed per attack and passed to the points manager, sometimes once and
 * sometimes per target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class NPCDetectionManager : MonoBehaviour
{
    [HideInInspector]
    public bool KillIt = false;
    /// <summary>
    /// One particle system, created in Start, that kill and enemy hits move onto each target and
    /// replay, so only one is visible at a time.
    /// </summary>
    ParticleSystem hitEffect;
    int random_number;
    [ReadOnly]
    public Collider[] leftSideColliders;
    [ReadOnly]
    public Collider[] rightSideColliders;
    [ReadOnly]
    public Collider[] allColliders;
    [ReadOnly]
    public List<Collider> allTargetedColliders;
    [ReadOnly]
    public MonoBehaviour[] allBehaviours;
    RaycastHit hit;
    /// <summary>
    /// Creates the list before any spell can Clear it, because GetCollidersInOverlapSphere assumes
    /// it is not null.
    /// </summary>
    private void Awake()
    {
        allTargetedColliders = new List<Collider>();
    }
    // Use this for initialization
    void Start()
    {
        // Loads and spawns the shared hit effect once at the origin; it is only moved and replayed
        // later, never spawned again.
        GameObject effect = (GameObject)Instantiate(Resources.Load("Effects/HitEffect"), Vector3.zero, Quaternion.identity);
        effect.transform.eulerAngles = new Vector3(0, 90, 0);
        hitEffect = effect.GetComponent<ParticleSystem>();
    }
    /// <summary>
    /// Squash attack, called from an animation event. Each side's colliders are knocked in opposite
    /// sideways directions, and the sum of both sides is sent in a single UpdateScore call; when no
    /// object scored, nothing is sent.
    /// </summary>
    public void SquashAttackAnimationEvent()
    {
        int pointsStrucked = 0;
        pointsStrucked += AttackObjects(leftSideColliders, transform.right);
        pointsStrucked += AttackObjects(rightSideColliders, -transform.right);
        if (pointsStrucked > 0)
            References.Instance._pointsmanager.UpdateScore(pointsStrucked);
        EnableEffect(References.Instance._playerAttackController.squashEffects, true);
        // The squash effects stay on for five seconds. Invoke finds DisableEffect by its string
        // name, so renaming that method silently breaks the timer.
        Invoke("DisableEffect", 5);
    }
    void DisableEffect()
    {
        EnableEffect(References.Instance._playerAttackController.squashEffects, false);
    }
    /// <summary>
    /// Sets every object in the array active or inactive; an empty array does nothing.
    /// </summary>
    void EnableEffect(GameObject[] array, bool value)
    {
        foreach (var item in array)
        {
            item.SetActive(value);
        }
    }
    /// <summary>
    /// Resolves a hit, kill or stomp against everything in a sphere in front of the player. Kill
    /// and some hit cases score each target at once. Stomp adds up points for humans, props and
    /// cars and scores them once at the end. A break in the kill branches ends the whole scan at
    /// the first super villain, enemy or car that is struck.
    /// </summary>
    public void AttackTarget(Constants.AttackType attackType)
    {
        int pointsStucked = 0;
        int attackradius = 0, backpos = 0;

        // Hit and kill reach only close range: radius 3, centred one unit along transform.forward.
        // With the player at (0,0,0) facing +z, the sphere is centred at (0,0,1).
        if (attackType.Equals(Constants.AttackType.HIT) || attackType.Equals(Constants.AttackType.KILL))
        {
            attackradius = 3;
            backpos = 1;
        }
        else//case of stomp
        {
            // A stomp in level 1 before the tutorial is finished gets a radius of 30 centred on
            // the player itself. Any other stomp uses radius 15, one unit forward.
            if (UserPrefs.isTutorialFinished == false && UserPrefs.currentLevel.Equals(1))
            {
                attackradius = 30;
                backpos = 0;
            }
            else
            {
                attackradius = 15;
                backpos = 1;
            }
        }

        Collider[] colliders = Physics.OverlapSphere(transform.position + transform.forward * backpos, attackradius);
        for (int i = 0; i < colliders.Length; i++)
        {
            // Each collider carries a single tag, so for one collider at most one of the tag
            // blocks below does any work. A plain HIT on a super villain changes nothing here.
            if (colliders[i].CompareTag("SuperVillian"))
            {
                if (attackType.Equals(Constants.AttackType.KILL))
                {
                    // The shared particle is placed one unit above the target before it is played.
                    hitEffect.transform.position = new Vector3(colliders[i].transform.position.x, colliders[i].transform.position.y + 1, colliders[i].transform.position.z);
                    hitEffect.Play();
                    if (colliders[i].GetComponent<NPCAnimationController>())
                    {
                        ShooterHitEvent(colliders[i]);
                        References.Instance._pointsmanager.updateScoreTagBased(colliders[i].tag);
                    }
                    if (attackType.Equals(Constants.AttackType.KILL))
                    {
                        // LookAt can tilt the player, so the following line keeps only the yaw.
                        // The player turns to the target without pitching or rolling.
                        gameObject.transform.LookAt(colliders[i].gameObject.transform);
                        transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
                    }

                    // The fireball spawns only while the player's animator reports attack value 1,
                    // and it is removed after four seconds.
                    if (GetComponent<Animator>().GetInteger("attack") == 1)
                    {
                        GameObject ballFire = (GameObject)Instantiate(Resources.Load("Effects/Fireball1"), GetComponent<PlayerAttackController>().Mouth.transform.position, Quaternion.identity);
                        Destroy(ballFire, 4);
                    }

                    if (colliders[i].GetComponent<NPCSuperVillian>())
                    {
                        colliders[i].GetComponent<NPCSuperVillian>().ReduceHeath(10);
                    }
                    colliders[i].GetComponent<Animator>().SetBool("GotHit", true);
                    random_number = UnityEngine.Random.Range(0, References.Instance.hit_effects.Length);
                    GameObject hit = (GameObject)GameObject.Instantiate(References.Instance.hit_effects[random_number], colliders[i].transform.position, Quaternion.identity);
                    Destroy(hit, .3f);
                    // A kill affects only the first super villain in overlap order and skips every
                    // collider after it, including props and cars.
                    break;
                }
                else if (attackType.Equals(Constants.AttackType.STOMP))
                {
                    // The stomp branch does the same as the kill branch, but with 30 damage
                    // instead of 10 and no break. Every super villain in the radius is hit.
                    if (colliders[i].GetComponent<NPCAnimationController>())
                    {
                        ShooterHitEvent(colliders[i]);
                        References.Instance._pointsmanager.updateScoreTagBased(colliders[i].tag);
                    }

                    if (colliders[i].GetComponent<NPCSuperVillian>())
                    {
                        colliders[i].GetComponent<NPCSuperVillian>().ReduceHeath(30);
                    }
                    colliders[i].GetComponent<Animator>().SetBool("GotHit", true);
                    random_number = UnityEngine.Random.Range(0, References.Instance.hit_effects.Length);
                    GameObject hit = (GameObject)GameObject.Instantiate(References.Instance.hit_effects[random_number], colliders[i].transform.position, Quaternion.identity);
                    Destroy(hit, .3f);
                }
            }
            // Robots get a hit effect for any attack type, including HIT, but lose 50 health only
            // on KILL or STOMP.
            if (colliders[i].CompareTag("Robot"))
            {
                random_number = UnityEngine.Random.Range(0, References.Instance.hit_effects.Length);
                GameObject hit = (GameObject)GameObject.Instantiate(References.Instance.hit_effects[random_number], colliders[i].transform.position, Quaternion.identity);
                Destroy(hit, .3f);
                if (attackType.Equals(Constants.AttackType.KILL))
                {
                    colliders[i].GetComponent<EnemyHealthController>().ReduceHealthEnemy(50);
                }
                else if (attackType.Equals(Constants.AttackType.STOMP))
                {
                    colliders[i].GetComponent<EnemyHealthController>().ReduceHealthEnemy(50);
                }
            }
            // Trigger colliders on enemies are skipped, so only the solid body counts as a hit.
            if (colliders[i].CompareTag("Enemy") && !colliders[i].isTrigger)
            {
                if (attackType.Equals(Constants.AttackType.KILL))
                {
                    gameObject.transform.LookAt(colliders[i].gameObject.transform);
                    transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
                }

                hitEffect.transform.position = new Vector3(colliders[i].transform.position.x, colliders[i].transform.position.y + 1, colliders[i].transform.position.z);
                hitEffect.Play();
                random_number = UnityEngine.Random.Range(0, References.Instance.hit_effects.Length);
                GameObject hit = (GameObject)GameObject.Instantiate(References.Instance.hit_effects[random_number], colliders[i].transform.position, Quaternion.identity);
                Destroy(hit, .3f);
                // An enemy that has an NPCAnimationController takes the shooter death path.
                // Otherwise a wandering human, or any object whose name contains "Tutorial Human",
                // takes the ragdoll and scream path.
                if (colliders[i].GetComponent<NPCAnimationController>())
                {
                    ShooterHitEvent(colliders[i]);
                }
                else if (colliders[i].GetComponent<WanderingAI>() || colliders[i].name.Contains("Tutorial Human"))
                {
                    HumanHitEvent(colliders[i]);
                }
                // Untagging stops this enemy from matching "Enemy" again, so later attacks and
                // spells ignore it.
                colliders[i].tag = "Untagged";
                // HIT has no break, so every enemy within radius 3 is scored one by one.
                if (attackType.Equals(Constants.AttackType.HIT))
                    References.Instance._pointsmanager.updateScore("human");
                if (attackType.Equals(Constants.AttackType.KILL))
                {
                    References.Instance._pointsmanager.updateScore("human");
                    break;
                }
                else if (attackType.Equals(Constants.AttackType.STOMP))
                {
                    // A stomp only adds up points here; the total is sent after the loop.
                    pointsStucked += References.Instance._pointsmanager.GetScoreNameBased("human");
                    colliders[i].tag = "Untagged";
                }

            }
            else if (colliders[i].CompareTag("Tree") || colliders[i].CompareTag("TrafficLights") || colliders[i].CompareTag("Lights")
               || colliders[i].CompareTag("Bench") || colliders[i].CompareTag("MailBox") || colliders[i].CompareTag("Hydrant") || colliders[i].CompareTag("Fences") || colliders[i].CompareTag("Bush"))
            {
                // Props react only to a stomp. Hit and kill pass over them without effect.
                if (attackType.Equals(Constants.AttackType.STOMP))
                {
                    // A Rigidbody is added when the prop has none, because the impulse below needs
                    // one. Props with an existing Rigidbody keep it.
                    if (!colliders[i].gameObject.GetComponent<Rigidbody>())
                    {
                        colliders[i].gameObject.AddComponent<Rigidbody>();
                    }
                    if (attackType.Equals(Constants.AttackType.STOMP))
                    {
                        pointsStucked += References.Instance._pointsmanager.GetScoreTagBased(colliders[i].tag);
                    }
                    colliders[i].GetComponent<Rigidbody>().drag = 1;
                    SoundManager.Instance.playOtherSound(8);
                    // Each stomped prop gets a 15-unit impulse along -transform.forward. The drag
                    // of 1 set above slows it down afterwards.
                    colliders[i].GetComponent<Rigidbody>().AddForce(-transform.forward * 15f, ForceMode.Impulse);
                    // Untagging makes sure the prop is scored only once.
                    colliders[i].tag = "Untagged";
                }
            }
            else if (colliders[i].CompareTag("TrafficCar"))
            {
                if (attackType.Equals(Constants.AttackType.STOMP) || attackType.Equals(Constants.AttackType.KILL))
                {
                    // On a kill, the hit effect appears at the player's hit position, not at the
                    // car.
                    if (attackType.Equals(Constants.AttackType.KILL))
                    {
                        random_number = UnityEngine.Random.Range(0, References.Instance._playerAttackController.hit_effects.Length);
                        GameObject hit = (GameObject)GameObject.Instantiate(References.Instance._playerAttackController.hit_effects[random_number], References.Instance._playerAttackController.player_hit_Effect_position.position, Quaternion.identity);
                        Destroy(hit, .3f);
                    }
                    References.Instance.ApplyCollisionEffectVehicle(colliders[i], transform.forward);
                    // A stomp adds the car's points to the total. A kill scores the car right
                    // away.
                    if (attackType.Equals(Constants.AttackType.STOMP))
                        pointsStucked += References.Instance._pointsmanager.GetScoreTagBased(colliders[i].tag);
                    else References.Instance._pointsmanager.updateScoreTagBased(colliders[i].tag);
                    colliders[i].tag = "Untagged";
                    if (attackType.Equals(Constants.AttackType.KILL))
                    {
                        break;
                    }
                }
            }
        }
        // Stomp points are added once for the whole blast. With two enemies and one tree struck,
        // two "human" scores and one "Tree" score go into a single UpdateScore call.
        if (attackType.Equals(Constants.AttackType.STOMP) && pointsStucked > 0)
        {
            References.Instance._pointsmanager.UpdateScore(pointsStucked);
        }
    }
    /// <summary>
    /// Phase one of the first spell: it collects targets and starts drawing them up and toward the
    /// player. SpellAttack1AnimationEvent must follow, because only that event ends the motion.
    /// </summary>
    public void SpellAttack1()
    {
        GetCollidersInOverlapSphere(40);
        SpellAttack1Controller(allTargetedColliders);
    }
    void SpellAttack1Controller(List<Collider> Colliderlist)
    {
        for (int i = 0; i < Colliderlist.Count; i++)
        {
            DisableComponents(Colliderlist[i]);
            // One coroutine is started per target. They all run on this component until
            // StopAllCoroutines is called.
            StartCoroutine(MoveObjectTowardsPlayerAndUp(Colliderlist[i]));
        }
    }
    /// <summary>
    /// This loop never ends by itself. Roughly every 0.01 seconds, the target moves 0.1 along
    /// -forward and 0.03 along up, relative to the player's current orientation. If the target is
    /// destroyed, the next step throws, and this coroutine stops.
    /// </summary>
    IEnumerator MoveObjectTowardsPlayerAndUp(Collider collide)
    {
        while (true)
        {
            collide.transform.position += -transform.forward * .1f;
            collide.transform.position += transform.up * .03f;
            yield return new WaitForSeconds(.01f);
        }
    }
    /// <summary>
    /// Phase two of the first spell. It stops every coroutine on this component, including any from
    /// the other spell, then throws all gathered targets forward with force 60 and scores them
    /// once.
    /// </summary>
    public void SpellAttack1AnimationEvent()
    {
        StopAllCoroutines();
        int pointsStucked = 0;
        pointsStucked += AttackObjects(allTargetedColliders, transform.forward, 60);
        if (pointsStucked > 0)
            References.Instance._pointsmanager.UpdateScore(pointsStucked);
    }
    /// <summary>
    /// Phase one of the second spell. It plays the spell effect, gathers targets in the same sphere
    /// as the first spell and starts lifting them.
    /// </summary>
    public void SpellAttack2()
    {
        References.Instance._playerAttackController.Spell2AttackEffect();
        GetCollidersInOverlapSphere(40);
        SpellAttack2Controller(allTargetedColliders);
    }
    void SpellAttack2Controller(List<Collider> Colliderlist)
    {
        for (int i = 0; i < Colliderlist.Count; i++)
        {
            DisableComponents(Colliderlist[i]);
            StartCoroutine(PickObjectsUp(Colliderlist[i]));
        }
    }
    /// <summary>
    /// Lifts the target 0.03 along the player's up axis roughly every 0.01 seconds, until
    /// StopAllCoroutines is called.
    /// </summary>
    IEnumerator PickObjectsUp(Collider collide)
    {
        while (true)
        {
            collide.transform.position += transform.up * .03f;
            yield return new WaitForSeconds(.01f);
        }
    }
    /// <summary>
    /// Phase two of the second spell. It stops the lifting and drives the targets down along
    /// -transform.up with force 25.
    /// </summary>
    public void SpellAttack2AnimationEvent()
    {
        StopAllCoroutines();
        int pointsStucked = 0;
        pointsStucked += AttackObjects(allTargetedColliders, -transform.up, 25);
        if (pointsStucked > 0)
            References.Instance._pointsmanager.UpdateScore(pointsStucked);
    }

    /// <summary>
    /// Refills the shared target list from a sphere of the given radius. The sphere is centred 10
    /// units ahead of the player, so a radius of 40 reaches from 30 units behind to 50 units in
    /// front.
    /// </summary>
    void GetCollidersInOverlapSphere(int radius)
    {
        allTargetedColliders.Clear();
        allColliders = Physics.OverlapSphere(transform.position + transform.forward * 10.0f, radius);
        // The list is cleared first and then filled again in place. Calling this twice never
        // duplicates targets.
        allTargetedColliders = SeperateTargetedObjects(allTargetedColliders);
    }
    /// <summary>
    /// Adds to the given list every collider in allColliders whose tag is one of the spell-affected
    /// tags, and returns that same list. It reads the field directly, so allColliders must already
    /// be set.
    /// </summary>
    List<Collider> SeperateTargetedObjects(List<Collider> Colliderlist)
    {
        for (int i = 0; i < allColliders.Length; i++)
        {
            if (allColliders[i].CompareTag("Enemy")
                || allColliders[i].CompareTag("TrafficCar") || allColliders[i].CompareTag("TrafficLights")
                || allColliders[i].CompareTag("TrashCans") || allColliders[i].CompareTag("Bench")
                || allColliders[i].CompareTag("SuperVillian") || allColliders[i].CompareTag("Bush")
                || allColliders[i].CompareTag("Robot"))
            {
                Colliderlist.Add(allColliders[i]);
            }
        }
        return Colliderlist;
    }
    /// <summary>
    /// Freezes a target so that the coroutines can move it by hand. Navigation and animation are
    /// turned off, and a Rigidbody is made kinematic so physics does not fight the manual movement.
    /// </summary>
    void DisableComponents(Collider collide)
    {
        if (collide.GetComponent<NavMeshAgent>())
        {
            collide.GetComponent<NavMeshAgent>().enabled = false;
        }
        if (collide.GetComponent<Animator>())
        {
            collide.GetComponent<Animator>().enabled = false;
        }
        if (collide.GetComponent<Rigidbody>())
        {
            collide.GetComponent<Rigidbody>().isKinematic = true;
        }
        DisableScripts(collide);
    }
    /// <summary>
    /// Disables every MonoBehaviour on the collider's object and its children. The array is
    /// overwritten on each call, so it only ever holds the last target's behaviours.
    /// </summary>
    void DisableScripts(Collider collide)
    {
        allBehaviours = collide.GetComponentsInChildren<MonoBehaviour>();
        foreach (var item in allBehaviours)
        {
            item.enabled = false;
        }
    }
    /// <summary>
    /// Applies a tag-specific reaction to each collider along direction and returns the summed
    /// points without submitting them. Force is used only by the prop reactions. Colliders with
    /// other tags, including Untagged, are skipped.
    /// </summary>
    int AttackObjects(List<Collider> colliderList, Vector3 direction, int force = 5)
    {
        int pointsStucked = 0;

        for (int i = 0; i < colliderList.Count; i++)
        {
            // Unity's bool conversion is false for destroyed objects, so targets removed since
            // they were gathered are skipped.
            if (colliderList[i])
            {
                switch (colliderList[i].gameObject.tag)
                {
                    case ("Bench"):
                        {
                            References.Instance.ApplyCollisionEffectProps(colliderList[i], "bench", 9, force, transform, "Effects/Sparks", direction);
                            pointsStucked += References.Instance._pointsmanager.GetScoreNameBased("bench");

                            break;
                        }
                    case ("Bush"):
                        {
                            References.Instance.ApplyCollisionEffectProps(colliderList[i], "bush", 9, force, transform, "Effects/Sparks", direction);

                            pointsStucked += References.Instance._pointsmanager.GetScoreNameBased("bush");
                            break;
                        }
                    case ("Lights"):
                        {
                            References.Instance.ApplyCollisionEffectProps(colliderList[i], "light", 9, force, transform, "Effects/Sparks", direction);
                            pointsStucked += References.Instance._pointsmanager.GetScoreNameBased("light");
                            break;
                        }
                    case ("TrafficLights"):
                        {
                            References.Instance.ApplyCollisionEffectProps(colliderList[i], "light", 9, force, transform, "Effects/Sparks", direction);
                            pointsStucked += References.Instance._pointsmanager.GetScoreNameBased("light");
                            break;
                        }
                    case ("TrashCans"):
                        {
                            References.Instance.ApplyCollisionEffectProps(colliderList[i], "trashCan", 9, force, transform, "Effects/Sparks", direction);
                            pointsStucked += References.Instance._pointsmanager.GetScoreNameBased("trashCan");
                            break;
                        }
                    case ("MailBox"):
                        {
                            References.Instance.ApplyCollisionEffectProps(colliderList[i], "mailBox", 9, force, transform, "Effects/Sparks", direction);
                            pointsStucked += References.Instance._pointsmanager.GetScoreNameBased("mailBox");
                            break;
                        }
                    case ("Tree"):
                        {
                            References.Instance.ApplyCollisionEffectProps(colliderList[i], "tree", 8, force, transform, "Effects/Sparks", direction);
                            pointsStucked += References.Instance._pointsmanager.GetScoreNameBased("tree");
                            break;
                        }
                    case ("Enemy"):
                        {
                            References.Instance.ApplyCollisionEffectEnemy(colliderList[i], direction);
                            pointsStucked += References.Instance._pointsmanager.GetScoreNameBased("human");
                            break;
                        }
                    case ("Robot"):
                        {
                            References.Instance.ApplyCollisionEffectEnemy(colliderList[i], direction);
                            // Robots are scored with the "superVillian" points, not with points of
                            // their own.
                            pointsStucked += References.Instance._pointsmanager.GetScoreNameBased("superVillian");

                            break;
                        }
                    case ("TrafficCar"):
                        {
                            References.Instance.ApplyCollisionEffectVehicle(colliderList[i], direction);
                            pointsStucked += References.Instance._pointsmanager.GetScoreTagBased("TrafficCar");

                            break;
                        }
                    case "SuperVillian":
                        {
                            // Spell hits deal 150 damage to a super villain, far more than a kill
                            // (10) or a stomp (30). The hit effect spawns at the player's hit
                            // position.
                            colliderList[i].GetComponent<NPCSuperVillian>().ReduceHeath(150);
                            colliderList[i].GetComponent<Animator>().SetBool("GotHit", true);
                            random_number = UnityEngine.Random.Range(0, References.Instance._playerAttackController.hit_effects.Length);
                            GameObject hit = (GameObject)GameObject.Instantiate(References.Instance._playerAttackController.hit_effects[random_number], References.Instance._playerAttackController.player_hit_Effect_position.position, Quaternion.identity);
                            Destroy(hit, .3f);
                            pointsStucked += References.Instance._pointsmanager.GetScoreTagBased("SuperVillian");
                            break;

                        }

                }
            }
        }
        return pointsStucked;
    }
    /// <summary>
    /// Array version used by the squash attack. It has the same tag reactions as the list version,
    /// with the prop force fixed at 5.
    /// </summary>
    int AttackObjects(Collider[] array, Vector3 direction)
    {
        int pointsStucked = 0;
        for (int i = 0; i < array.Length; i++)
        {
            // Destroyed entries in the preset side arrays evaluate false here and are skipped.
            if (array[i])
            {
                switch (array[i].gameObject.tag)
                {
                    case ("Bench"):
                        {
                            References.Instance.ApplyCollisionEffectProps(array[i], "bench", 9, 5, transform, "Effects/Sparks", direction);
                            pointsStucked += References.Instance._pointsmanager.GetScoreNameBased("bench");
                            break;
                        }
                    case ("Bush"):
                        {
                            References.Instance.ApplyCollisionEffectProps(array[i], "bush", 9, 5, transform, "Effects/Sparks", direction);
                            pointsStucked += References.Instance._pointsmanager.GetScoreNameBased("bush");
                            break;
                        }
                    case ("Lights"):
                        {
                            References.Instance.ApplyCollisionEffectProps(array[i], "light", 9, 5, transform, "Effects/Sparks", direction);
                            pointsStucked += References.Instance._pointsmanager.GetScoreNameBased("light");
                            break;
                        }
                    case ("TrafficLights"):
                        {
                            References.Instance.ApplyCollisionEffectProps(array[i], "light", 9, 5, transform, "Effects/Sparks", direction);
                            pointsStucked += References.Instance._pointsmanager.GetScoreNameBased("light");
                            break;
                        }
                    case ("TrashCans"):
                        {
                            References.Instance.ApplyCollisionEffectProps(array[i], "trashCan", 9, 5, transform, "Effects/Sparks", direction);
                            pointsStucked += References.Instance._pointsmanager.GetScoreNameBased("trashCan");
                            break;
                        }
                    case ("MailBox"):
                        {
                            References.Instance.ApplyCollisionEffectProps(array[i], "mailBox", 9, 5, transform, "Effects/Sparks", direction);
                            pointsStucked += References.Instance._pointsmanager.GetScoreNameBased("mailBox");
                            break;
                        }
                    case ("Tree"):
                        {
                            References.Instance.ApplyCollisionEffectProps(array[i], "tree", 8, 5, transform, "Effects/Sparks", direction);
                            pointsStucked += References.Instance._pointsmanager.GetScoreNameBased("tree");
                            break;
                        }
                    case ("Robot"):
                        {
                            References.Instance.ApplyCollisionEffectEnemy(array[i], direction);
                            pointsStucked += References.Instance._pointsmanager.GetScoreNameBased("superVillian");

                            break;
                        }
                    case ("Enemy"):
                        {
                            References.Instance.ApplyCollisionEffectEnemy(array[i], direction);
                            pointsStucked += References.Instance._pointsmanager.GetScoreNameBased("human");
                            break;
                        }
                    case ("TrafficCar"):
                        {
                            References.Instance.ApplyCollisionEffectVehicle(array[i], direction);
                            pointsStucked += References.Instance._pointsmanager.GetScoreTagBased("TrafficCar");

                            break;
                        }
                    case "SuperVillian":
                        {
                            array[i].GetComponent<NPCSuperVillian>().ReduceHeath(150);
                            array[i].GetComponent<Animator>().SetBool("GotHit", true);
                            random_number = UnityEngine.Random.Range(0, References.Instance._playerAttackController.hit_effects.Length);
                            GameObject hit = (GameObject)GameObject.Instantiate(References.Instance._playerAttackController.hit_effects[random_number], References.Instance._playerAttackController.player_hit_Effect_position.position, Quaternion.identity);
                            Destroy(hit, .3f);
                            pointsStucked += References.Instance._pointsmanager.GetScoreTagBased("SuperVillian");
                            break;

                        }

                }
            }
        }
        return pointsStucked;
    }
    /// <summary>
    /// Picks a female or male death sound by whether the object's name contains "Female". It then
    /// ragdolls the human when a ragdoll component is present, passing the attacker's and the
    /// victim's positions.
    /// </summary>
    void HumanHitEvent(Collider collide)
    {
        if (collide.gameObject.name.Contains("Female"))
        {
            SoundManager.Instance.DeathSounds("female");
        }
        else
        {
            SoundManager.Instance.DeathSounds("male");
        }
        if (collide.gameObject.GetComponent<RagdollObjectRefrence>())
        {
            collide.gameObject.GetComponent<RagdollObjectRefrence>().ActivateRagdoll(transform.position, collide.transform.position);
        }

    }
    /// <summary>
    /// Death path for NPCs that have an NPCAnimationController. It sends the game manager the alien
    /// death sound state, turns off AI and plays the death animation.
    /// </summary>
    void ShooterHitEvent(Collider collide)
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.ALIENDEATH1);

        if (collide.GetComponent<Rigidbody>())
        {
            // The body is made non-kinematic before the impulse, since a kinematic Rigidbody
            // ignores forces. It is then pushed 5 units along -transform.forward.
            collide.GetComponent<Rigidbody>().isKinematic = false;
            collide.GetComponent<Rigidbody>().AddForce(-transform.forward * 5f, ForceMode.Impulse);
        }
        collide.GetComponent<NPCAnimationController>().disableAI();
        collide.GetComponent<NPCAnimationController>().playDeathAnimation();
        // The object is removed four seconds later, which gives the death animation time to play.
        Destroy(collide.gameObject, 4f);
    }
}
