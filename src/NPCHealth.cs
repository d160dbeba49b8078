/*
 * Tracks an NPC's health as integers, starting full at the given total. reduceHealth subtracts and
 * marks the NPC dead once health is 0 or below: 10 health hit for 15 leaves -5 and dead.
 * setCurrentHealth changes health without updating the death flag.
 */
using UnityEngine;

public class NPCHealth {

    int totalHealth;
    int currentHealth;
    bool isDead;
    public NPCHealth(int totalHealth)
    {
        this.totalHealth = totalHealth;
        this.currentHealth = totalHealth;
        isDead = false;
    }

    public int getTotalHealth()
    {
        return this.totalHealth;
    }

    public int getCurrentHealth()
    {
        return this.currentHealth;
    }

    public void setCurrentHealth(int health)
    {
        this.currentHealth = health;
    }

    public void reduceHealth(int healthDecrement)
    {
        currentHealth -= healthDecrement;
        isDead = checkDeathStatus();
    }

    public bool getDeathStatus()
    {
        return isDead;
    }

    private bool checkDeathStatus()
    {
        if(currentHealth <= 0)
        {
            return true;
        }
        return false;
    }
}
