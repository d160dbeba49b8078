/*
 * Controls a melee enemy that chases and hits the player. Each Update, MovingEye runs the
 * NavMeshAgent toward the player while the distance is between AttackEyeRange and
 * movementEyeRange. AttackEye attacks when the player is within AttackEyeRange, showing the HUD
 * enemy health bar then and hiding it once after the player leaves range. ReduceHeath lowers this
 * enemy's health, and below zero hides the bar, scores the kill by tag and switches to a ragdoll.
 */
using UnityEngine;

public class NPCSuperVillian : MonoBehaviour
{
    public float movementEyeRange = 100.0f;
    public float AttackEyeRange = 4.0f;
    public float health = 100;
    /// <summary>
    /// Starting health, copied from health in Start, used as the denominator of the HUD bar: 60
    /// left of 100 shows 0.6.
    /// </summary>
    float totalHealth;
    [HideInInspector]
    public Transform target;
    UnityEngine.NavMeshAgent navmeshAgent;
    Animator animator;
    Rigidbody rigidbody;
    HealthController player_health_controller;
    RagdollObjectRefrence ragdoll_object_reference;

    public GameObject[] hit_effects;

    Transform hit_effect_transform;
    Vector3 difference;
    Quaternion lookAt;
    /// <summary>
    /// Countdown to the next hit. It starts at 0, so the first frame in range attacks at once, then
    /// it resets to 3 seconds.
    /// </summary>
    float attack_time;
    int random_number;

    /// <summary>
    /// Stops the out-of-range branch from hiding the bar every frame; it is cleared whenever the
    /// player is in range, so the next exit hides the bar again.
    /// </summary>
    bool disableHealthBarOnce = false;


    void Start()
    {
        totalHealth = health;
        disableHealthBarOnce = false;
        navmeshAgent = GetComponent<UnityEngine.NavMeshAgent>();
        animator = GetComponent<Animator>();
        ragdoll_object_reference = GetComponent<RagdollObjectRefrence>();
        hit_effect_transform = transform.FindChild("hit_effect_transform").transform;
    }

    void Update()
    {
        MovingEye();
        AttackEye();
    }

    private void MovingEye()
    {
        // At exactly AttackEyeRange neither this nor AttackEye acts. Once set, target is kept.
        if (Vector3.Distance(transform.position, References.Instance.player.position) < movementEyeRange && Vector3.Distance(transform.position, References.Instance.player.position) > AttackEyeRange)
        {
            if (!target)
            {
                target = References.Instance.player;
            }
            Movement();
        }
    }

    private void Movement()
    {
        // isRun is set before the agent check, so the run animation is requested even when the
        // agent cannot move.
        animator.SetBool("isRun", true);
        if (!navmeshAgent.isActiveAndEnabled)
            return;
        navmeshAgent.SetDestination(target.position);
    }

    private bool DestinationReached()
    {
        // Anything within 1 unit of the agent's destination counts as reached.
        if(Vector3.Distance(navmeshAgent.destination, transform.position) < 1.0f)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    private void AttackEye()
    {
        if (Vector3.Distance(transform.position, References.Instance.player.position) < AttackEyeRange)
        {
            Attack();
            if (References.Instance._eventHandlerHUD)
            {
                disableHealthBarOnce = false;
                References.Instance._eventHandlerHUD.enemy_health_bar.SetActive(true);
                References.Instance._eventHandlerHUD.UpdateHealthEnemy(health, totalHealth);
            }
        }
        else
        {
            if (References.Instance._eventHandlerHUD && !disableHealthBarOnce)
            {
                References.Instance._eventHandlerHUD.enemy_health_bar.SetActive(false);
                disableHealthBarOnce = true;
            }
            
        }
    }

    void Attack()
    {
        attack_time -= Time.deltaTime;
        if (attack_time < 0)
        {
            // Faces the player, flags the camera's fight sequence and deals one hit through
            // HealthController. AttackFactor is then 0, 1 or 2, because integer Random.Range
            // excludes its upper bound.
            transform.LookAt(References.Instance.player.position);
            References.Instance.smooth_follow.isFightSequence = true;
            if (!player_health_controller)
            {
                player_health_controller = References.Instance.player.GetComponent<HealthController>();
            }
            player_health_controller.ReducePlayerHealth();
            attack_time = 3;
            animator.SetBool("isAttack",true);
            random_number = Random.Range(0,3);
            animator.SetFloat("AttackFactor",random_number);
        }
    }

    /// <summary>
    /// The hurt sound, hit trigger and random hit effect play only when no attack is in progress;
    /// the punch sound and health loss happen regardless. A player with HealthControllerCar loses
    /// health there too and gets a second effect.
    /// </summary>
    public void PlayerGotHitAnimAndDecreaseHealth()
    {
        if (!Variables.isAttack)
        {
            SingeltonBase<SoundManager>.Instance.playHumanSound(1);

            References.Instance.RoboAnimator.SetTrigger("hit");
            random_number = Random.Range(0, hit_effects.Length);
            // The effect copy is destroyed after 0.3 seconds.
            Destroy(Instantiate(hit_effects[random_number], References.Instance.player.transform.position, Quaternion.identity), 0.3f);
        }
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PUNCHSOUND);
        if (References.Instance.player.GetComponent<HealthController>())
        {
            if (!player_health_controller)
            {
                player_health_controller = References.Instance.player.GetComponent<HealthController>();
            }
            player_health_controller.ReducePlayerHealth();
        }

        if (References.Instance.player.GetComponent<HealthControllerCar>())
        {
            References.Instance.player.GetComponent<HealthControllerCar>().ReducePlayerHealth();
            random_number = Random.Range(0, hit_effects.Length);
            Destroy(Instantiate(hit_effects[random_number], References.Instance.player.transform.position, Quaternion.identity), 0.3f);
        }
    }

    public void ReduceHeath(float decrementFactor)
    {
        // Once dead, later hits change nothing.
        if (health < 0)
            return;
        health -= decrementFactor;
        // Death needs health below 0: 100 health hit twice for 50 sits at 0 and alive, and a third
        // positive hit kills.
        if (health < 0)
        {
            References.Instance._eventHandlerHUD.enemy_health_bar.SetActive(false);
            References.Instance._pointsmanager.updateScoreTagBased(transform.tag);
            ragdoll_object_reference.ActivateRagdoll();
        }
    }
}
