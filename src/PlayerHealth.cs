using UnityEngine;
/// <summary>
/// "Maintain all the character health data"
/// </summary>
public class PlayerHealth
{
	private int currentHealth;
	private int totalhealth;
	private bool isDead;

	// Public Constructor of the Player Health Class
	public PlayerHealth(int totalhealth)
	{
		this.totalhealth = totalhealth;
		this.currentHealth = totalhealth; 
		this.isDead = false;
	}
	// method to get the total health of character
	public int getTotalHealth()
	{
		return totalhealth;
	}
	// method to get the current health of character
	public int getCurrentHealth()
	{
		return currentHealth;
	}
	/// <summary>
	/// Does not update isDead.
	/// </summary>
	public void setCurrentHealth(int health)
	{
		currentHealth = health;
	}
	// method to reduce the characters health w.r.t hit/damage 
	public void reduceHealth(int  healthDecrement)
	{
		// Hits are ignored once health is 0 or below. Only the final hit can overshoot, for
		// example 5 - 20 = -15.
		if(currentHealth > 0) {
			currentHealth -= healthDecrement; 
			isDead = checkDeathStatus();
		}
	}
	// method to regenerate the characters health step by step
	public void regenerateHealth()
	{
		// Adds 1 per call up to totalhealth. isDead is not cleared here.
		if(currentHealth < totalhealth)
			currentHealth++;
	}
	// method to get the death status of player
	public bool getDeathStatus()
	{
		return isDead;
	}

	// method to get the current status of character 
	private bool checkDeathStatus()	{

		if(currentHealth <= 0) {
			return true;
		}
		return false;
	}
}
