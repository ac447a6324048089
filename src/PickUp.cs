/*
 * Lets the player attach to a pushable box with E and detach with E again. Trigger zones tagged
 * Hor or Ver set the push axis and remember the box's Rigidbody. Update raycasts forward for a
 * box, then links or unlinks the player's FixedJoint and sets both bodies' constraints. ifIn is 1
 * while attached and 0 otherwise; MovV2, LockRot and ListaPos read it.
 */
using UnityEngine;

public class PickUp : MonoBehaviour
{
    Rigidbody player;
    Rigidbody rb;
    /// <summary>
    /// This holds "Horizontal", "Vertical" or "null". The triggers set it, and Update reads it to
    /// choose the box's axis.
    /// </summary>
    string detector = "null";
    
    public int ifIn = 0;
    public Rigidbody defaultt;

    public LayerMask Boxx;

    public SFXController sfxController;


    // Start is called before the first frame update
    void Start()
    {
        player = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // The ray starts 0.5 units above the pivot and reaches 3 units forward, hitting only
        // layers in Boxx. A grab needs both a hit and a current detector.
        bool isthere = Physics.Raycast(transform.position + new Vector3(0, 0.5f, 0), transform.TransformDirection(Vector3.forward), out RaycastHit hit, 3f, Boxx);
        Debug.DrawRay(transform.position + new Vector3(0, 0.5f, 0), transform.TransformDirection(Vector3.forward), Color.yellow);

        // The release branch is tested first, and the else-if chain keeps one E press from both
        // releasing and grabbing.
        if (ifIn == 1 && Input.GetKeyDown(KeyCode.E))
        {
            // The joint is handed back to defaultt instead of being cleared, so the player stays
            // jointed to that body.
            player.gameObject.GetComponent<FixedJoint>().connectedBody = defaultt;
            // The bitwise NOT of FreezePosition sets every flag except the position ones. The
            // player can move again, but rotation stays frozen.
            player.constraints = ~RigidbodyConstraints.FreezePosition;
            // NOT FreezePositionY freezes the box's X and Z position and its rotation, so only its
            // height stays free.
            rb.constraints = ~RigidbodyConstraints.FreezePositionY;
            player.freezeRotation = true;
            rb.freezeRotation = true;
            ifIn = 0;
            sfxController.pushPullAS.PlayOneShot(sfxController.PushPullEnd);
        }
        else if (Input.GetKeyDown(KeyCode.E) && detector == "Horizontal" && ifIn == 0 &&isthere)
        {
            // For a Hor zone the player is locked on Z and the box on everything but X, so the two
            // slide together along X.
            player.constraints = RigidbodyConstraints.FreezePositionZ;
            rb.constraints = ~RigidbodyConstraints.FreezePositionX;
            player.freezeRotation = true;
            rb.freezeRotation = true;
            player.gameObject.GetComponent<FixedJoint>().connectedBody = rb;
            ifIn = 1;
            sfxController.pushPullAS.PlayOneShot(sfxController.PushPullStart);
        }
        else if (Input.GetKeyDown(KeyCode.E) && detector == "Vertical" && ifIn == 0 &&isthere)
        {
            // For a Ver zone the axes are swapped: the player is locked on X and the box moves
            // only along Z.
            player.constraints = RigidbodyConstraints.FreezePositionX;
            rb.constraints = ~RigidbodyConstraints.FreezePositionZ;
            player.freezeRotation = true;
            rb.freezeRotation = true;
            player.gameObject.GetComponent<FixedJoint>().connectedBody = rb;
            ifIn = 1;
            sfxController.pushPullAS.PlayOneShot(sfxController.PushPullStart);
        }


    }

    private void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "Hor")
        {
            detector = "Horizontal";
            rb = col.GetComponentInParent<Rigidbody>();
        }
        if (col.gameObject.tag == "Ver")
        {
            detector = "Vertical";
            // The Rigidbody is taken from the collider's parent chain, so the trigger can sit on a
            // child of the box.
            rb = col.GetComponentInParent<Rigidbody>();
        }

    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Hor")
        {
            // Leaving the zone clears detector but leaves rb unchanged. The release branch uses rb
            // while attached.
            detector = "null";
        }
        if (col.gameObject.tag == "Ver")
        {
            detector = "null";
        }
    }
}
