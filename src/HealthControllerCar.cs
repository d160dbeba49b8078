/*
 * Keeps health for a vehicle-style object and subtracts damage in amounts set by level band.
 * Bullet hits on an object tagged Player play the hit sound, subtract damage and start child
 * particle effects chosen by bullet name. Death ends the level only for the player. Level-scaled
 * hits refresh the enemy health bar on the HUD, and bullet hits refresh the player health bar.
 */
using UnityEngine;
using System;
using Pathfinding;

public class HealthControllerCar : MonoBehaviour {
	
	public float health;
	public float maxHealth;
	Animator animator;
	void Start(){
		// The inspector value of health becomes the maximum that FillHealth restores.
		maxHealth = health;
		getHud ();
	}
	void getHud(){
	}
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag == "Bullet" && gameObject.tag == "Player")
		{
			if (SingeltonBase<GameManager>.Instance.GetCurrentGameState ().Equals (GameManager.GameState.GAMEPLAY)) {
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYERHITSOUND);
			}
			
			if(health > 0){
				if(transform.CompareTag("Player")){
					
				}
				// A fixed 1.8 damage per bullet collision; the health > 0 guard keeps Death from
				// being called a second time.
				health -= 1.8f;
				if(health <= 0)
					Death();
			}
			SingletonForScripts<References>.Instance._eventHandlerHUD.UpdateHealth(health, maxHealth);
			
			if(collision.gameObject.name.Contains("Laser"))
			{
				GameObject sparks = (GameObject)Instantiate(Resources.Load("Effects/Sparks"), collision.transform.position, Quaternion.identity);
				GameObject.Destroy(sparks, 2f);
			}
			
			if(collision.gameObject.name.Contains("Alien-Bullet")){
				// Each effect plays only if a child with that exact name exists.
				if(transform.Find("ElectricBallHitEffect")){
					transform.Find("ElectricBallHitEffect").GetComponent<ParticleSystem>().Play();
				}
			}
			
			if(collision.gameObject.name.Contains("FireBall")){
				if(transform.Find("FireBallAfterEffect")){
					transform.Find("FireBallAfterEffect").GetComponent<ParticleSystem>().Play();
				}
				
			}
			
		}
	}
	/// <summary>
	/// Damage by level: below 9 it is 8, 9 to 18 it is 10, 19 to 28 it is 13, 29 to 38 it is 18,
	/// and 39 or more it is 20; for example, level 20 takes 13.
	/// </summary>
	public void ReduceHealth(){
		animator = transform.gameObject.GetComponent<Animator>(); 
    float decrement=0;
        if(UserPrefs.currentLevel < 9)
            decrement = 8f;
        else if(UserPrefs.currentLevel < 19)
		    decrement = 10f;
        else if(UserPrefs.currentLevel < 29)
            decrement = 13f;
        else if (UserPrefs.currentLevel < 39)
            decrement = 18f;
        else
            decrement = 20f;

		if(health > 0){
			health -= decrement;
			if(health <= 0)
				Death();
		}
		SingletonForScripts<References>.Instance._eventHandlerHUD.UpdateHealthEnemy(health,maxHealth);
	}
	/// <summary>
	/// For objects not tagged Player, this does nothing.
	/// </summary>
	public void Death(){
       
		if (transform.gameObject.tag == "Player") {
        
            print("Dead");
            Camera.main.GetComponent<GameOverManager>().LevelFail();
            
		}
	}
	/// <summary>
	/// Restores health without refreshing the HUD bar.
	/// </summary>
	public void FillHealth(){
		health = maxHealth;
	}
	void OnTriggerEnter(Collider collide){
		if(collide.CompareTag("Bullet") && gameObject.tag=="Player"){
			if (SingeltonBase<GameManager>.Instance.GetCurrentGameState().Equals(GameManager.GameState.GAMEPLAY))
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYERHITSOUND);
			}
			if(health > 0){
				health--;
				if(health <= 0)
					Death();
			}
			
			GameObject sparks = (GameObject)Instantiate(Resources.Load("Effects/Sparks"), transform.position, Quaternion.identity);
			GameObject.Destroy(sparks, 2f);
			
			SingletonForScripts<References>.Instance._eventHandlerHUD.UpdateHealth(health, maxHealth);
			
			Destroy(collide.gameObject);
		}
	}
	/// <summary>
	/// Damage by level: below 4 it is 3, 4 to 8 it is 6, 9 to 18 it is 3, 19 to 28 it is 5, 29 to
	/// 38 it is 6, and 39 or more it is 8.
	/// </summary>
	public void ReducePlayerHealth(){
        float decrement=0;
        if (UserPrefs.currentLevel < 4)
            decrement = 3;
        else if (UserPrefs.currentLevel < 9)
            decrement = 6;
        else if (UserPrefs.currentLevel < 19)
            decrement = 3;
		else if (UserPrefs.currentLevel < 29)
			decrement = 5;
		else if (UserPrefs.currentLevel < 39)
			decrement = 6;
		else
			decrement = 8;
		if(health > 0){
			health -= decrement;
			if(health <= 0)
				Death();
		}
		// This updates the enemy health bar, not the player bar.
		SingletonForScripts<References>.Instance._eventHandlerHUD.UpdateHealthEnemy(health,maxHealth);
	}
}
