/*
 * Hooks for the robot's attacks and steps. Fire spawns bullet and missile effects at both fire
 * points. StartBulletsFire and StopFire switch a timer in Update that spawns a pair of BulletFire
 * effects every Dealy seconds. SimpleStomp plays a sound, asks the NPC detection manager for a
 * stomp attack and shakes the camera. SetEmptyBodyParent and RemoveEmptyBodyParent move EmptyBody
 * between BodyParent and RootParent and switch the parent object's layer; the way back restores
 * the local pose captured in Start.
 */
using UnityEngine;
using UnityEngine.Networking;

public class RoboAttackController : MonoBehaviour
{
    [SerializeField] private ParticleSystem RightFootPrint;
    [SerializeField] private ParticleSystem LeftFootPrint;

    public GameObject stompEffect;
    public Transform stompAttackTransform;

    public Transform EmptyBody;
    public Transform BodyParent;
    public Transform RootParent;
    /// <summary>
    /// Seconds between bullet bursts while firing.
    /// </summary>
    public float Dealy = 1f;
    public GameObject FirePosition1;
    public GameObject FirePosition2;

    public Transform BulletsFire1;
    public Transform BulletsFire2;

    private Vector3 emptybodylastPosition;
    private Vector3 emptybodylastRotation;
    bool isFiring = false;
    /// <summary>
    /// StopFire leaves this as it is, so stopping at 0.7 s with a delay of 1 makes the next start
    /// fire after 0.3 s.
    /// </summary>
    float currentTime;

    // Use this for initialization
    public void Start()
    {

        // The local pose saved here is what RemoveEmptyBodyParent restores.
        if (EmptyBody != null)
        {
            emptybodylastPosition = EmptyBody.transform.localPosition;
            emptybodylastRotation = EmptyBody.transform.localEulerAngles;
        }
    }

    public void Fire()
    {
        Instantiate(Resources.Load("Effects/BulletEffect"), FirePosition1.transform.position, FirePosition1.transform.rotation);
        Instantiate(Resources.Load("Effects/MissleFire"), FirePosition1.transform.position, FirePosition1.transform.rotation);
        
        Instantiate(Resources.Load("Effects/BulletEffect"), FirePosition2.transform.position, FirePosition2.transform.rotation);
        Instantiate(Resources.Load("Effects/MissleFire"), FirePosition2.transform.position, FirePosition2.transform.rotation);
    }

    public void StartBulletsFire()
    {
        isFiring = true;
    }
    public void StopFire()
    {
        isFiring = false;
    }

    private void Update()
    {
        if (isFiring)
        {
            // With frames of 0.4 s and a delay of 1, the timer reads 0.4, 0.8, 1.2, then fires and
            // resets to 0, dropping the extra 0.2.
            if (currentTime < Dealy)
            {
                currentTime += Time.deltaTime;
            }
            // The first burst comes only after a full delay, never on the frame firing starts.
            if (currentTime >= Dealy)
            {
                Instantiate(Resources.Load("Effects/BulletFire"), BulletsFire1.position, BulletsFire1.rotation);
                Instantiate(Resources.Load("Effects/BulletFire"), BulletsFire2.position, BulletsFire2.rotation);
                currentTime = 0f;
            }
        }
    }

    //When stomp attack is activated, show this effect
    public void StompEffect()
    {
        // Spawned unparented with no rotation, so it stays where the stomp landed.
        Instantiate(stompEffect, stompAttackTransform.position, Quaternion.identity);       
    }
    //stomp attack related methods
    public void SimpleStomp()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELUPSOUND);
        AttackTarget();
        CameraShakeOnStompAttack();
    }
    private void AttackTarget()
    {
        // The stomp's damage is left to the NPC detection manager.
        SingletonForScripts<References>.Instance._npcDetectionManager.AttackTarget(Constants.AttackType.STOMP);
    }

    //On stomp attack camera shake 
    public void CameraShakeOnStompAttack()
    {
        Camera.main.GetComponent<ObjectShake>().shakeDuration = 0.1f;
        Camera.main.GetComponent<ObjectShake>().enabled = true;
    }

    //Each foot prints when walking
    public void LeaveRightFootPrint()
    {
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.playPlayerSound(0); //foot sound
        }
        // Stop before Play restarts the footprint even if the previous one is still playing.
        RightFootPrint.Stop();
        RightFootPrint.Play();
    }
    public void LeaveLeftFootPrint()
    {
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.playPlayerSound(0); //foot sound
        }
        LeftFootPrint.Stop();
        LeftFootPrint.Play();
    }

    public void SetEmptyBodyParent()
    {
        // The parent object's layer is 12 while the body is attached here and 13 after
        // RemoveEmptyBodyParent.
        gameObject.transform.parent.gameObject.layer = 12;
        EmptyBody.SetParent(BodyParent);
    }
    public void RemoveEmptyBodyParent()
    {
        gameObject.transform.parent.gameObject.layer = 13;
        EmptyBody.SetParent(RootParent);
        // Reparenting keeps the world pose, so the local pose is overwritten to undo any offset
        // picked up while attached.
        EmptyBody.transform.localPosition = emptybodylastPosition;
        EmptyBody.transform.localEulerAngles = emptybodylastRotation;
    }
    public void KillEnemy()
    {
    }
}
