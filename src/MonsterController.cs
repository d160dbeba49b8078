using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Player controller for joystick movement of player
/// </summary>
public class MonsterController : MonoBehaviour
{
    public EasyMobileJoystick joystick;

    protected CharacterController controller;
    protected GameObject playerObject;
    protected Transform playerTransform;
    protected Rigidbody playerRigidbody;

    protected PlayerAnimation playerAnimation;
    protected PlayerHealth playerHealth;

    private NPCDetector Dectect;
    private GameObject manager;
    
   

  
    private void Awake()
    {
        Dectect = FindObjectOfType<NPCDetector>();
        playerObject = gameObject;
        playerTransform = transform;
        playerRigidbody = GetComponent<Rigidbody>();
        playerAnimation = new PlayerAnimation(GetComponent<Animator>());
        playerHealth = new PlayerHealth(20);
        controller = GetComponent<CharacterController>();
        // The tagged joystick must exist and be active at Awake, because FindWithTag skips
        // inactive objects. This replaces any value set in the inspector.
        joystick = GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>();
    }

    /// <summary>
    /// movement is defined in fixed update for smooth player movement 
    /// </summary>
    float x,y;
    float turnSpeed = 65f;
    float Gravity = 200f;
    float moveSpeed = 1f;

    /// <summary>
    /// The step is not scaled by deltaTime, so speed depends on the fixed timestep. At the default
    /// 50 steps a second, y = 1 moves 50 units a second.
    /// </summary>
    void FixedUpdate()
    {      
        UserInput();
        PlayerMovement();
        PlayerRotation();
    }
    /// <summary>
    /// Get user input defined
    /// </summary>
    private void UserInput()
    {       
         x = joystick.position.x;
         y = joystick.position.y;      
    }

    /// <summary>
    /// Move player
    /// </summary>
    private void PlayerMovement()
    {
        playerRigidbody.MovePosition(transform.position + transform.forward * y * moveSpeed);
    }
    /// <summary>
    /// for player rotation 
    /// </summary>
    private void PlayerRotation()
    {     
        // x is used directly as degrees of yaw per physics step.
        transform.Rotate(0, x, 0);
    }
}  
