/*
 * Flies a homing rocket at the player. It tracks the first child of the object tagged Player,
 * accelerating and turning toward it each frame, and turns much more slowly after 0.5 seconds. It
 * explodes on touching the player object, and is otherwise destroyed after 10 seconds.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RocketController : MonoBehaviour
{
    [SerializeField] GameObject rocketExplosionEffect;


    GameObject playerObject;
    Transform playerTransform;
    Transform rocketTransform;
    float translateSpeed;
    float accelerationRate;
    float turnSpeed;
    bool isExploded;

    void Awake()
    {
        rocketTransform = transform;
        translateSpeed = 20;
        accelerationRate = 5;
        turnSpeed = 2;
        isExploded = false;
        // After 0.5 seconds turnSpeed falls from 2 to 0.1, so the rocket mostly keeps its heading
        // from then on.
        Invoke("StopSeeking", 0.5f);
        Destroy(gameObject, 10);
    }

    void Start()
    {
        playerObject = GameObject.FindWithTag("Player");
        playerTransform = playerObject.transform.GetChild(0);
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY && UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.playOtherSound(7);
        }
   } 

    void Update()
    {
        if (!isExploded)
        {
            // Speed grows by 5 per second from a start of 20, reaching 30 after two seconds.
            translateSpeed += Time.deltaTime * accelerationRate;
            UtilityFunctions.lookAtTarget(rocketTransform, playerTransform, turnSpeed);
            rocketTransform.Translate(0, 0, Time.deltaTime * translateSpeed);
        }
    }

    void StopSeeking()
    {
        turnSpeed = 0.1f;
    }

    void OnTriggerEnter(Collider obj)
    {
        // Only the Player-tagged object's own collider counts, and that object must carry a
        // PlayerController.
        if (obj.gameObject.Equals(playerObject))
        {
            isExploded = true;
            Instantiate(rocketExplosionEffect, this.transform.position, Quaternion.identity);
            if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY && UserPrefs.isSound)
            {
                SingeltonBase<SoundManager>.Instance.playOtherSound(6);
            }
            obj.GetComponent<PlayerController>().playHitAnimation();//taking hit
            Destroy(gameObject);
        }
    }


}
