using UnityEngine;

public class ExplosionEffectController : MonoBehaviour
{
    GameObject player;
    void Start()
    {
        // The counter is static and shared, so each new instance resets it. After that, only the
        // first player collision spawns the explosion.
        Variables.repetitionFire = 0;
        player = GameObject.FindWithTag("Player");
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player") && Variables.repetitionFire.Equals(0))
        {
            Instantiate(Resources.Load("Effects/FireExplosion"), transform.position, Quaternion.identity);
            if (UserPrefs.isSound)
            {
                SingeltonBase<SoundManager>.Instance.playBreakableSound(0);
                SingeltonBase<SoundManager>.Instance.playOtherSound(5);
            }
            Variables.repetitionFire++;
        }
    }
}
