/*
 * Turns an animated character into a thrown ragdoll. Start makes every child rigidbody kinematic
 * so that the animator drives the body. Kill runs once: it disables all child colliders, updates
 * the HUD prey count and removes the root rigidbody. It then calls ActivateRagdoll, which stops
 * the animator and swaps the non-ragdoll objects for the ragdoll object. Finally it makes the
 * rigidbodies dynamic and launches the pelvis upward and along the player's forward.
 */
using System;
using UnityEngine;

public class RagdollSetter : MonoBehaviour
{
    private Animator anim;
    private bool isRagdollActivated;

    [SerializeField]
    private GameObject[] nonRagdollObjects;

    [SerializeField]
    private GameObject ragdollObject;

    [SerializeField]
    private Rigidbody pelvisRagdoll;

	// Use this for initialization
	void Start ()
    {
        anim = GetComponent<Animator>();
        ToggleRagdoll(true);
       
    }

    public void Kill()
    {
        // Guards against a second kill, so the prey count is raised only once per character.
        if (isRagdollActivated)
        {
            return;
        }

        Collider[] cList = GetComponentsInChildren<Collider>();

        for (int i = 0; i < cList.Length; i++)
        {
            cList[i].enabled = false;
        }    
        SingletonForScripts<References>.Instance._eventHandlerHUD.setPreyCount();
        if (GetComponent<Rigidbody>())
        {
            // Destroy takes effect at the end of the frame, so ActivateRagdoll can still find and
            // unlock this rigidbody.
            Destroy(GetComponent<Rigidbody>());
        }
       
        isRagdollActivated = true;
        ActivateRagdoll();
    }
    private void ActivateRagdoll()
    {
        Transform playerTransform = GameObject.FindWithTag("Player").transform;

        // Disable the scripts that control the movement and animation of our main character.
        anim.enabled = false;
       
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

        // The ragdoll object is activated before ToggleRagdoll, because GetComponentsInChildren
        // skips inactive objects and would miss its bodies otherwise.
        ragdollObject.SetActive(true);
        for (int i = 0; i < nonRagdollObjects.Length; i++)
        {
            nonRagdollObjects[i].SetActive(false);
        }

        ToggleRagdoll(false);
        // Integer Random.Range excludes its maximum, so the impulse is 40–49 up plus 200–299 along
        // the player's forward.
        pelvisRagdoll.AddForce(Vector3.up * UnityEngine.Random.Range(40,50) + playerTransform.forward * UnityEngine.Random.Range(200,300) , ForceMode.Impulse);
        
    }
    private Vector3 RandomizeThrow()
    {
        // Either 0 or 1, so left and right are equally likely; the magnitude is 50 to 400.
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

        dir *= UnityEngine.Random.Range(50f,400f);

        return dir;
       
    }
    private void ToggleRagdoll(bool toggle)
    {
        // Includes this object's own rigidbody as well as those of active children.
        Rigidbody[] allRagdollRB = GetComponentsInChildren<Rigidbody>();
        for (int i = 0; i < allRagdollRB.Length; i++)
        {
            allRagdollRB[i].GetComponent<Rigidbody>().isKinematic = toggle;
        }
    }
    private void IgnoreCollisions()
    {
        Collider[] ragdoll = ragdollObject.GetComponentsInChildren<Collider>();
        Collider player = GameObject.FindWithTag("Player").GetComponent<Collider>();
        Collider[] colliders = GetComponents<Collider>();
        Collider EnemyCollider = null;
        // If several solid colliders exist, the last one found is paired with the ragdoll parts.
        for (int i = 0; i < colliders.Length; i++)
        {
            if (!colliders[i].isTrigger)
            {
                 EnemyCollider = colliders[i];
            }
        }
        for (int i = 0; i < ragdoll.Length; i++)
        {
            Physics.IgnoreCollision(ragdoll[i].GetComponent<Collider>(), player);
            Physics.IgnoreCollision(ragdoll[i].GetComponent<Collider>(), EnemyCollider);
        }
    }
}
