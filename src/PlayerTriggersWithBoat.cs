/*
 * When a Player-tagged object collides with this one, it removes itself and spawns the prefab at
 * that Resources path at the player, cleared after two seconds.
 */
using UnityEngine;

public class PlayerTriggersWithBoat : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnCollisionEnter(Collision collide)
    {
        if (collide.gameObject.CompareTag("Player"))
        {

            // Destroy takes effect at frame end, so the lines below still run.
            Destroy(this.gameObject);
            GameObject tempParticles = (GameObject)Instantiate(Resources.Load("Props/wood_animation_for_boat_ 1"), collide.transform.position, Quaternion.identity);
            Destroy(tempParticles, 2f);
            
        }
    }
}
