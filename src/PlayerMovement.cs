/*
 * Moves the player with a CharacterController from raw axis input. It sets the walk animation
 * while moving and snaps facing to eight directions. The push animation follows the E key being
 * held.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public CharacterController controller;
    public Animator playerAnim;
    public float playerSpeed = 6f;
 
    public float turnSmoothTime = 0.1f;
    public float turnSmoothVelocity;

    private bool isPushing; 

    void Start()
    {
        playerAnim.SetBool("isWalking", false);
    }

    void Update()
    {
        float horizontal =  Input.GetAxisRaw("Horizontal");
        float vertical =  Input.GetAxisRaw("Vertical");

        // Normalizing gives diagonals the same speed as single axes. (1, 0, 1) becomes about
        // (0.71, 0, 0.71).
        Vector3 direction = new Vector3(horizontal, 0, vertical).normalized;

        if (direction.magnitude > 0.0f)
        {

            Rotation();

            playerAnim.SetBool("isWalking", true);
  
            // The movement is scaled by frame time. At playerSpeed 6 and deltaTime 0.02, the
            // player moves 0.12 units this frame.
            controller.Move(direction * playerSpeed * Time.deltaTime);           
        }
        else
        {
            playerAnim.SetBool("isWalking", false);
        }

        // Down and up events make the push animation last only while E is held, unlike MovV2's
        // toggle.
        if(Input.GetKeyDown(KeyCode.E))
        {
            playerAnim.SetBool("isPushing", true);

        }
        if(Input.GetKeyUp(KeyCode.E))
        {
            playerAnim.SetBool("isPushing", false);
        }

    }

    private void Rotation()
    {
        if (Input.GetKey(KeyCode.W))
        {
            transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        }
        else if (Input.GetKey(KeyCode.S))
        {
            transform.eulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
        }
        else if (Input.GetKey(KeyCode.A))
        {
            transform.eulerAngles = new Vector3(0.0f, 270.0f, 0.0f);
        }
        else if (Input.GetKey(KeyCode.D))
        {
            transform.eulerAngles = new Vector3(0.0f, 90.0f, 0.0f);
        }

        // Diagonal checks run last and override the single-key angle. For example, W+A ends at
        // -45, which is the same as 315.
        if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.D))
        {
            transform.eulerAngles = new Vector3(0.0f, 45.0f, 0.0f);
        }
        if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.A))
        {
            transform.eulerAngles = new Vector3(0.0f, -45.0f, 0.0f);
        }
        if (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.A))
        {
            transform.eulerAngles = new Vector3(0.0f, 225.0f, 0.0f);
        }
        if (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.D))
        {
            transform.eulerAngles = new Vector3(0.0f, 135.0f, 0.0f);
        }
    }
}
