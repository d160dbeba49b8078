/*
 * Tracks health for an object and, when that object is tagged Player, applies damage from bullets
 * that hit or enter it, from level-scaled hits and from hits of a given size. Each damage path
 * checks health > 0 first, so Death is called at most once per path. Death plays the death trigger
 * and calls GameOverManager.LevelFail on the main camera. The HUD health bar is refreshed after
 * every hit.
 */
using UnityEngine;
using System;
using DarkTonic.MasterAudio;

public class HealthController : MonoBehaviour {

	public float health;
	public float maxHealth;

	Animator animator;
	void Start(){
		// The inspector value of health becomes the maximum, so the HUD ratio starts at full.
		maxHealth = health;
		animator = GetComponentInChildren<Animator>();
	}
	void OnCollisionEnter(Collision collision)
	{
		// Only an object tagged Player reacts; the hit sound and bullet effect play only during
		// GAMEPLAY.
		if (collision.gameObject.tag == "Bullet" && gameObject.tag=="Player")
		{
			if (SingeltonBase<GameManager>.Instance.GetCurrentGameState().Equals(GameManager.GameState.GAMEPLAY))
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYERHITSOUND);
                Instantiate(Resources.Load("Effects/BulletEffect"), transform.position+new Vector3(0, 1.5f, 0), Quaternion.identity);
			}
			                          
			// Once health is at or below zero, no more damage is taken and Death is not called
			// again; from 3, two hits give 1.2 and then -0.6, and Death runs on the second.
			if (health > 0)
			{
				health -= 1.8f;
				if (health <= 0)
					Death();
			}
			SingletonForScripts<References>.Instance._eventHandlerHUD.UpdateHealth(health, maxHealth);

			
			
			// Each name is checked separately, so a bullet whose name contains more than one of
			// these words spawns sparks more than once.
			if (collision.gameObject.name.Contains("Laser"))
			{
				GameObject sparks = (GameObject)Instantiate(Resources.Load("Effects/Sparks"), collision.transform.position, Quaternion.identity);
				GameObject.Destroy(sparks, 2f);
			}
			if (collision.gameObject.name.Contains("Alien-Bullet"))
			{
				GameObject sparks = (GameObject)Instantiate(Resources.Load("Effects/Sparks"), collision.transform.position, Quaternion.identity);
				GameObject.Destroy(sparks, 2f);
			}
			
				if (collision.gameObject.name.Contains("FireBall"))
			{
				GameObject sparks = (GameObject)Instantiate(Resources.Load("Effects/Sparks"), collision.transform.position, Quaternion.identity);
				GameObject.Destroy(sparks, 2f);
			}
			
		}
	}
    public void Death(){
		if (transform.gameObject.tag == "Player") {
			GetComponentInChildren<Animator>().SetTrigger("death");
            Camera.main.GetComponent<GameOverManager>().LevelFail();
            
		}
	}
	void OnTriggerEnter(Collider collide){
		if(collide.CompareTag("Bullet") && gameObject.tag=="Player"){
			if (SingeltonBase<GameManager>.Instance.GetCurrentGameState().Equals(GameManager.GameState.GAMEPLAY))
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYERHITSOUND);
			}
			if(health > 0){
				health--;
								if (animator != null && !animator.GetBool("isAttack"))
				{
					animator.SetBool("GotHit",true);
					
					// The integer Random.Range excludes its upper bound, so this picks 0 or 1 for
					// the hit animation.
					int randomIncrementor = UnityEngine.Random.Range(0,2);
					
					animator.SetFloat("GotHitAnim",randomIncrementor);
				}
				if(health <= 0)
					Death();
			}

			GameObject sparks = (GameObject)Instantiate(Resources.Load("Effects/Sparks"), transform.position, Quaternion.identity);
			GameObject.Destroy(sparks, 2f);
			
			SingletonForScripts<References>.Instance._eventHandlerHUD.UpdateHealth(health, maxHealth);
			
			// The bullet trigger is destroyed after every hit, including hits taken when health is
			// already zero.
			Destroy(collide.gameObject);
		}
	}

	bool hit;
    /// <summary>
    /// Damage grows with the level: levels below 4 take 1, levels 4 to 9 take 2, and levels above 9
    /// take 4; for example, level 9 takes 2.
    /// </summary>
    public void ReducePlayerHealth(){
        float decrement = 1;
        if(UserPrefs.currentLevel > 9) {
            decrement = 4;
        }
        else if(UserPrefs.currentLevel >= 4) {
            decrement = 2;
        }
        else {
            decrement = 1;
        }
		if(health > 0){
			health -= decrement;
			if(health <= 0)
				Death();
		}
		SingletonForScripts<References>.Instance._eventHandlerHUD.UpdateHealth (health, maxHealth);
	}
	public void ReducePlayerHealth(float decrement){
		if(health > 0){
			health -= decrement;
			// The hit animation plays only when the player is not attacking and is standing still;
			// the hit flag allows at most one every 2 seconds.
			if(!Variables.isAttack && SingletonForScripts<References>.Instance.RoboAnimator.GetFloat("motion") == 0 && !hit)
			{
				SingletonForScripts<References>.Instance.RoboAnimator.SetTrigger("hit");
				hit = true;
				Invoke("ResetHit", 2f);
			}
			if(health <= 0)
				Death();
		}
		SingletonForScripts<References>.Instance._eventHandlerHUD.UpdateHealth (health, maxHealth);
	}
	void ResetHit()
	{
		hit = false;
	}
}
