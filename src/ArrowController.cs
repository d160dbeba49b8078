/*
 * Turns this object to face whichever object tagged Hud is nearest the object tagged Player.
 * EnableHintArrow with a list picks that target once per call. LateUpdate then re-aims at it every
 * frame after all Update calls, until a later call picks another target.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArrowController : MonoBehaviour
{
    GameObject arrow;
    GameObject currTarget;
    GameObject player;
    Rigidbody[] animals;
    private Dictionary<int, string> targets;

    // Use this for initialization
    private void Start()
    {
        arrow = gameObject;
        animals = FindObjectsOfType<Rigidbody>();
        player = GameObject.FindWithTag("Player");
        targets = new Dictionary<int, string>();
        populateObjectiveDictionary();
    }

    public void EnableHintArrow(List<int> objectives)
    {   
        // The search starts at 1000, so Hud objects 1000 or more units from the player are never
        // chosen. If none is closer, the previous target stays.
        float closestHintObjectiveDistance = 1000;
        GameObject[] objectiveGameObjects = GameObject.FindGameObjectsWithTag("Hud");
        for (int i = 0; i < objectiveGameObjects.Length; i++)
        {
            // Looks the player up again if Start found none or it has since been destroyed.
            if (player == null)
            {
                player = GameObject.FindWithTag("Player");
            }
            float objectiveDistance = Vector3.Distance(player.transform.position, objectiveGameObjects[i].transform.position);
            if (objectiveDistance < closestHintObjectiveDistance)
            {
                currTarget = objectiveGameObjects[i];
                closestHintObjectiveDistance = objectiveDistance;
            }
        }
        
    }

    public void UpdateArrowTarget()
    {

    }

    public void EnableHintArrow()
    {
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // Nothing turns until a target has been chosen.
        if (arrow != null && currTarget != null)
        {
            arrow.transform.LookAt(currTarget.transform.position);
        }
    }

    private void populateObjectiveDictionary()
    {
    }

    private string getObjectiveName(int key)
    {

        return targets[key];
    }
}
