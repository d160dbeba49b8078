/*
 * Public hooks for the menu dinosaur. A stomp ragdolls the robo object and briefly shakes the main
 * camera. Fire plays a player sound and spawns flame and bullet effects on the fire point.
 * TailEffect switches the game manager's sound state.
 */
using UnityEngine;

public class MenuDinoAttack : MonoBehaviour
{
    public GameObject robo;
    public GameObject FirePosition1;

   
    public void SimpleStomp()
    {
        AttackTarget();
        CameraShakeOnStompAttack();
    }
    private void AttackTarget()
    {
        AttackTarget(Constants.AttackType.STOMP);
    }
    public void Fire()
    {
        SingeltonBase<SoundManager>.Instance.playPlayerSound(1);
        GameObject BulletsMuzzlesInstance = Instantiate(Resources.Load("Effects/Flame"), FirePosition1.transform.position, FirePosition1.transform.rotation) as GameObject;
        // Childing to FirePosition1 makes the effect follow the fire point as it moves.
        BulletsMuzzlesInstance.transform.SetParent(FirePosition1.transform);
        // The variable is reused, so only the second effect stays referenced; both stay parented.
        BulletsMuzzlesInstance = Instantiate(Resources.Load("Effects/BulletEffect"), FirePosition1.transform.position, FirePosition1.transform.rotation) as GameObject;
        BulletsMuzzlesInstance.transform.SetParent(FirePosition1.transform);
    }
    public void TailEffect()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.WINROARKONG);
    }
   
    //On stomp attack camera shake 
    public void CameraShakeOnStompAttack()
    {
        // The duration is set before the component is enabled, and Camera.main is looked up again
        // for each call.
        Camera.main.GetComponent<ObjectShake>().shakeDuration = 0.1f;
        Camera.main.GetComponent<ObjectShake>().enabled = true;
    }
    /// <summary>
    /// Whatever the attack type, the result is activating the ragdoll on robo's
    /// RagdollObjectRefrence.
    /// </summary>
    public void AttackTarget(Constants.AttackType attackType)
    {
        //Ragdoll Controller
        robo.GetComponent<RagdollObjectRefrence>().ActivateRagdoll();

    }

}
