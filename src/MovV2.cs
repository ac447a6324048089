/*
 * Moves the player with a Rigidbody from raw axis input. Update computes the velocity, drives the
 * walk and push animations, and plays a footstep sound. FixedUpdate then applies that velocity.
 * Facing snaps to eight directions, except while PickUp.ifIn is 1.
 */
using UnityEngine;

public class MovV2 : MonoBehaviour
{
    public float moveSpeed;
    Rigidbody myRigidbody;
    public Animator playerAnim;
    Vector3 moveInput;
    Vector3 moveVelocity;
    int pushing = 0;
    public PickUp pick;
    public SFXController sfxController;
    public float stepCount;

    // Start is called before the first frame update
    void Start()
    {
        myRigidbody = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // This keeps the body awake every frame so the velocity set in FixedUpdate always takes
        // effect.
        myRigidbody.WakeUp();


        moveInput = new Vector3(Input.GetAxisRaw("Horizontal"), 0, Input.GetAxisRaw("Vertical"));
        // Raw input is not normalized. With moveSpeed 5, W+D gives (5, 0, 5), whose magnitude is
        // about 7.07.
        moveVelocity = moveInput * moveSpeed;

        if (moveVelocity.magnitude >0.1f)
        {
            Rotation();
            playerAnim.SetBool("isWalking", true);
            // Time only accumulates while moving and is not reset on stopping, so the next step
            // can come sooner. A footstep plays each time the total reaches 0.5 seconds.
            stepCount = stepCount + Time.deltaTime;
            if (stepCount >= 0.5f)
            {
                sfxController.PlayFootstepSFX();
                stepCount = 0f;
            }
        } else
        {
            playerAnim.SetBool("isWalking", false);
        }

        // E toggles the push animation here independently of PickUp, which reads the same key
        // press to attach a box.
        if (Input.GetKeyDown(KeyCode.E) && pushing == 0)
        {
            pushing = 1;
            playerAnim.SetBool("isPushing", true);
        }
        else
        {
            if (Input.GetKeyDown(KeyCode.E) && pushing == 1)
            {
                pushing = 0;
                playerAnim.SetBool("isPushing", false);             
            }
        }


    }

    void FixedUpdate()
    {
        // The whole velocity is replaced, including y, which is always 0 here, so any vertical
        // speed from gravity is cleared every physics step.
        myRigidbody.velocity = moveVelocity;
    }

    private void Rotation()
    {
        // While attached to a box, facing is frozen so the joint isn't twisted.
        if (pick.ifIn == 0)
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

            // Diagonal checks run after the single-key ones and override them. The angle -45 faces
            // the same way as 315.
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
}
