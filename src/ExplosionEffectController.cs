/*
 * Spawns a fire explosion at this object, and plays two sounds when sound is on, the first time
 * the player collides with it.
 */
using UnityEngine;

public class ExplosionEffectController : MonoBehaviour
{
    GameObject player;
    int repetitionFire;
    void Start()
    {
        // Each object counts its own explosions: only its first player collision spawns one.
        repetitionFire = 0;
        player = GameObject.FindWithTag("Player");
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player") && repetitionFire.Equals(0))
        {
            // The prefab is loaded by path from a Resources folder and placed at this object's
            // position with no rotation.
            Instantiate(Resources.Load("Effects/FireExplosion"), transform.position, Quaternion.identity);
            if (UserPrefs.isSound)
            {
                SingeltonBase<SoundManager>.Instance.playBreakableSound(0);
                SingeltonBase<SoundManager>.Instance.playOtherSound(5);
            }
            repetitionFire++;
        }
    }
}
