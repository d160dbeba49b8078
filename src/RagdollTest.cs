/*
 * A simpler ragdoll. Awake makes all child rigidbodies kinematic. Kill turns off collisions
 * between each body's collider and the player's, disables the animator and makes the bodies
 * dynamic. It then throws the first rigidbody found with 400 upward plus a random sideways
 * impulse.
 */
using System;
using UnityEngine;

public class RagdollTest : MonoBehaviour
{
    private Animator anim;
    private Rigidbody rb;

    [SerializeField]
    private Transform gun;

    private Collider playerCollider;

	// Use this for initialization
	void Awake ()
    {
        anim = GetComponent<Animator>();
        // The search checks this object first, then its children, so a rigidbody on the root is
        // the one thrown.
        rb = GetComponentInChildren<Rigidbody>();
        ToggleRagdoll(true);
    }
    public void Kill()
    {
         ActivateRagdoll();
    }
    private void ActivateRagdoll()
    {
        playerCollider = GameObject.FindWithTag("Player").GetComponent<Collider>();
        // Collisions with the player are ignored before the bodies are released, so the player
        // does not push the falling limbs.
        IgnoreCollisionsWithPlayer(playerCollider);

        anim.enabled = false;
        ToggleRagdoll(false);
        rb.AddForce(Vector3.up * 400 + RandomizeThrow(), ForceMode.Impulse);
    }
    private Vector3 RandomizeThrow()
    {
        int Num = UnityEngine.Random.Range(0, 2);
        Vector3 dir = Vector3.zero;

        if (Num.Equals(0))
        {
            dir = Vector3.left;
        }
        else
        {
            dir = Vector3.right;
        }

        // For example, a roll of 1 and a scale of 120 gives (120, 0, 0), and the total impulse is
        // (120, 400, 0).
        dir *= UnityEngine.Random.Range(50f,400f);

        return dir;
    }
    private void ToggleRagdoll(bool toggle)
    {
        Rigidbody[] allRagdollRB = GetComponentsInChildren<Rigidbody>();
        for (int i = 0; i < allRagdollRB.Length; i++)
        {
            allRagdollRB[i].GetComponent<Rigidbody>().isKinematic = toggle;
        }
    }
    private void IgnoreCollisionsWithPlayer(Collider playerCollider)
    {
        Rigidbody[] allRagdollRB = GetComponentsInChildren<Rigidbody>();
        for (int i = 0; i < allRagdollRB.Length; i++)
        {
            // Pairs the collider on each rigidbody's own object with the player's, so every body
            // needs a collider beside it.
            Physics.IgnoreCollision(allRagdollRB[i].GetComponent<Collider>(), playerCollider);
        }
    }
	

}
