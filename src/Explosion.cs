/*
 * Applies a one-off blast when the object starts: plays a random clip from Sounds if any are set,
 * then pushes each Rigidbody within Radius outward with extra upward lift.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{
    public int Force;
    public int Radius;
    public AudioClip[] Sounds;

    private void Start()
    {
        Vector3 pos = transform.position;
        Collider[] colliders = Physics.OverlapSphere(pos, Radius);
        if (Sounds.Length > 0)
        {
            // Random.Range on ints excludes the maximum, so with three clips the index is 0, 1 or
            // 2.
            AudioSource.PlayClipAtPoint(Sounds[Random.Range(0, Sounds.Length)], transform.position);
        }

        foreach (Collider c in colliders)
        {
            if (c.GetComponent<Rigidbody>())
            { 
                c.GetComponent<Rigidbody>().AddExplosionForce(Force, pos, Radius, 3.0f);
            }
        }
    }
}
