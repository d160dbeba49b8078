/*
 * Drives a bullet and works out what it hit. Start caches the Rigidbody and schedules the bullet's
 * removal, and FixedUpdate pushes it forward. OnTriggerEnter first passes every trigger contact to
 * OnControllerColliderHit for prop effects. It then handles enemies, villains, robots and traffic
 * cars by tag, by scoring, damaging or calling ShooterHitEvent or HumanHitEvent, and destroys the
 * bullet. Terrain contacts only spawn an effect and destroy it. Each hit effect is a random prefab
 * from References.Instance.hit_effects and is removed after 0.3 seconds.
 */
using UnityEngine;

public class MoverBullet : MonoBehaviour
{
    private Rigidbody rig;
    public int Lifetime = 5;
    /// <summary>
    /// Force added on every physics step; it is private, so the Inspector can't change it.
    /// </summary>
    private float Speed = 30f;
    private void Start()
    {
        rig = GetComponent<Rigidbody>();
     
        // Lifetime is a delay in seconds, so with 5 the bullet is removed five seconds after Start
        // even if it hits nothing.
        Destroy(gameObject, Lifetime);
    }

    void FixedUpdate()
    {
        // Force is added every physics step, so the bullet keeps accelerating for as long as it
        // lives.
        rig.AddForce(transform.forward * Speed);
    }

    void OnTriggerEnter(Collider c)
    {
        // Runs for every trigger, tagged or not. A prop hit never reaches the Destroy calls below,
        // so the bullet carries on after hitting a prop.
        OnControllerColliderHit(c);
        if (c.gameObject.CompareTag("Enemy") 
        ||  c.gameObject.CompareTag("TrafficCar") 
        ||  c.gameObject.CompareTag("SuperVillian")
        ||  c.gameObject.CompareTag("Robot"))
        {  
            if(c.gameObject.CompareTag("SuperVillian"))
            {
                // Without NPCAnimationController the villain gets no death handling or score, only
                // the damage, hit animation and effect below.
                if(c.GetComponent < NPCAnimationController>())
                {
                    ShooterHitEvent(c);
                
                    (References.Instance)._pointsmanager.updateScoreTagBased(c.gameObject.tag);
                }
                // The villain takes 50 damage per bullet, whether or not the death handling above
                // ran.
                if (c.gameObject.GetComponent<NPCSuperVillian>())
                {
                    c.gameObject.GetComponent<NPCSuperVillian>().ReduceHeath(50);
                }

                // The Animator result is used without a check, so a SuperVillian must carry an
                // Animator on the same object.
                c.gameObject.GetComponent<Animator>().SetBool("GotHit",true);

                // With four effects, Random.Range returns an index from 0 to 3, since the integer
                // maximum is excluded.
                int rand = Random.Range(0, (References.Instance).hit_effects.Length);
                GameObject impact = Instantiate((References.Instance).hit_effects[rand], transform.position, Quaternion.identity) as GameObject;
                Destroy(impact, 0.3f);

            }
       
            if (c.gameObject.CompareTag("Robot"))
            {
                // Robots lose 10 health per bullet and must carry an EnemyHealthController, which
                // is used without a check.
                c.gameObject.GetComponent<EnemyHealthController>().ReduceHealthEnemy(10);

                int rand = Random.Range(0, (References.Instance).hit_effects.Length);
                GameObject impact = Instantiate((References.Instance).hit_effects[rand], transform.position, Quaternion.identity) as GameObject;
                Destroy(impact, 0.3f);

            }

            // Every Enemy hit scores as human before the kind of enemy is checked.
            if(c.gameObject.CompareTag("Enemy"))
            {
                (References.Instance)._pointsmanager.updateScore("human");

                if (c.gameObject.GetComponent < NPCAnimationController>())
                {
                    ShooterHitEvent(c);
                }
                else if (c.gameObject.GetComponent<WanderingAI>() || c.gameObject.name.Contains("Tutorial Human"))
                {
                    // Enemies with WanderingAI, or whose name contains Tutorial Human, get a death
                    // sound and a ragdoll instead of the scripted death.
                    HumanHitEvent(c);
                }

                int rand = Random.Range(0, (References.Instance).hit_effects.Length);
                GameObject impact = Instantiate((References.Instance).hit_effects[rand], transform.position, Quaternion.identity) as GameObject;
                Destroy(impact, 0.3f);

                // After retagging, this object matches none of the tag checks above, so later
                // bullets can't score or kill it again.
                c.gameObject.tag = "Untagged";
            }
            else if(c.gameObject.CompareTag("TrafficCar"))
            {
                (References.Instance)._pointsmanager.updateScore("TrafficCar");

                (References.Instance).ApplyCollisionEffectVehicle(c,transform.forward, false);

                int rand = Random.Range(0, (References.Instance).hit_effects.Length);
                GameObject impact = Instantiate((References.Instance).hit_effects[rand], transform.position, Quaternion.identity) as GameObject;
                Destroy(impact, 0.3f);

                c.gameObject.tag = "Untagged";
            }


            // Reached for all four tags; Robot and SuperVillian targets keep their tags and can be
            // hit again.
            Destroy(this.gameObject);
        }
        else if (c.gameObject.name.Contains("Terrain"))
        {
            // Terrain is matched by object name, not tag, so any object whose name contains
            // Terrain stops the bullet.
            int rand = Random.Range(0, (References.Instance).hit_effects.Length);
            GameObject impact = Instantiate((References.Instance).hit_effects[rand], transform.position, Quaternion.identity) as GameObject;
            Destroy(impact, 0.3f);
            Destroy(this.gameObject);
        }
    }
    
    void HumanHitEvent(Collider collide)
    {
        // The voice comes from the object's name: any name containing Female plays the female
        // death sound, and all others play the male one.
        if(collide.gameObject.name.Contains("Female"))
        {
            (SoundManager.Instance).DeathSounds("female");
        }
        else
        {
            (SoundManager.Instance).DeathSounds("male");
        }
        
        if(collide.gameObject.GetComponent<RagdollObjectRefrence>())
        {
            // Passes the bullet's position first and the hit body's position second.
            collide.gameObject.GetComponent<RagdollObjectRefrence>().ActivateRagdoll(transform.position,collide.transform.position);
        }
    }

    /// <summary>
    /// Kills a shooter-type NPC: switches the game sound state, knocks the body back, stops its AI,
    /// starts its death animation and removes it four seconds later.
    /// </summary>
    void ShooterHitEvent(Collider collide)
    {
        (GameManager.Instance).ChangeState(GameManager.SoundState.ALIENDEATH1);

        if (collide.GetComponent<Rigidbody>())
        {
            // Clearing isKinematic first lets the impulse move the body, since a kinematic
            // Rigidbody ignores added forces.
            collide.GetComponent<Rigidbody>().isKinematic = false;
            // Applies an impulse of 130 along the bullet's reverse direction, all at once rather
            // than over time.
            collide.GetComponent<Rigidbody>().AddForce(-transform.forward * 130, ForceMode.Impulse);

        }

        // Needs an NPCAnimationController on the hit object; both callers check for one before
        // calling.
        collide.GetComponent<NPCAnimationController>().disableAI();
        collide.GetComponent<NPCAnimationController>().playDeathAnimation();
        // Removal waits 4 seconds, so the death animation has that long to play.
        Destroy(collide.gameObject,4);
    }

    /// <summary>
    /// Despite the name, this is called directly from OnTriggerEnter with the trigger collider. It
    /// spawns a hit effect and a prop reaction for nine prop tags and does nothing for any other
    /// tag.
    /// </summary>
    void OnControllerColliderHit(Collider collide)
    {
        // Spawn a hit effect where the bullet hit
        int rand = Random.Range(0, (References.Instance).hit_effects.Length);
        // Each case passes a prop label, two numbers, the bullet's transform and an effect
        // resource path. Lights and TrafficLights share the light label.
        switch (collide.gameObject.tag)
        {
            case "Bench":
                GameObject bench = Instantiate((References.Instance).hit_effects[rand], transform.position, Quaternion.identity) as GameObject;
                Destroy(bench, 0.3f);
                (References.Instance).ApplyCollisionEffectProps(collide.GetComponent<Collider>(), "bench",9, 5, transform, "Effects/Sparks", true);
                break;
            case "Bush":
                GameObject bush = Instantiate((References.Instance).hit_effects[rand], transform.position, Quaternion.identity) as GameObject;
                Destroy(bush, 0.3f);
                (References.Instance).ApplyCollisionEffectProps(collide.GetComponent<Collider>(), "bush",9, 5, transform, "Effects/Sparks", true);
                break;
            case "Lights":
                GameObject lights = Instantiate((References.Instance).hit_effects[rand], transform.position, Quaternion.identity) as GameObject;
                Destroy(lights, 0.3f);
                (References.Instance).ApplyCollisionEffectProps(collide.GetComponent<Collider>(), "light",9,5, transform, "Effects/Sparks", true);
                break;
            case "TrafficLights":
                GameObject trafficLights = Instantiate((References.Instance).hit_effects[rand],  transform.position, Quaternion.identity) as GameObject;
                Destroy(trafficLights, 0.3f);
                (References.Instance).ApplyCollisionEffectProps(collide.GetComponent<Collider>(), "light", 9, 5, transform, "Effects/Sparks", true);
                break;
            case "TrashCans":
                GameObject trashCans = Instantiate((References.Instance).hit_effects[rand],  transform.position, Quaternion.identity) as GameObject;
                Destroy(trashCans, 0.3f);
                (References.Instance).ApplyCollisionEffectProps(collide.GetComponent<Collider>(), "trashCan",9, 5, transform, "Effects/Sparks", true);
                break;
            case "MailBox":
                GameObject box = Instantiate((References.Instance).hit_effects[rand], transform.position, Quaternion.identity) as GameObject;
                Destroy(box, 0.3f);
                (References.Instance).ApplyCollisionEffectProps(collide.GetComponent<Collider>(), "mailBox",9, 5, transform, "Effects/Sparks", true);
                break;
            case "StreetPhone":
                GameObject phone = Instantiate((References.Instance).hit_effects[rand], transform.position, Quaternion.identity) as GameObject;
                Destroy(phone, 0.3f);
                (References.Instance).ApplyCollisionEffectProps(collide.GetComponent<Collider>(), "phoneBooth", 9, 5, transform, "Effects/Sparks", true);
                break;
            // Hydrant uses 8 instead of 9, as Tree does, and the only non-Sparks effect,
            // WaterFountain.
            case "Hydrant":
                GameObject hydrant = Instantiate((References.Instance).hit_effects[rand], transform.position, Quaternion.identity) as GameObject;
                Destroy(hydrant, 0.3f);
                (References.Instance).ApplyCollisionEffectProps(collide.GetComponent<Collider>(), "hydrant",8, 5, transform, "Effects/WaterFountain",true);
                break;
            case "Tree":
                GameObject tree = Instantiate((References.Instance).hit_effects[rand], transform.position, Quaternion.identity) as GameObject;
                Destroy(tree, 0.3f);
                (References.Instance).ApplyCollisionEffectProps(collide.GetComponent<Collider>(), "tree",8, 5, transform, "Effects/Sparks", true);
                break;
        }
    }
}
