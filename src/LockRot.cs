using UnityEngine;

public class LockRot : MonoBehaviour
{
    public PickUp pick;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (pick.ifIn == 1)
        {
            // While attached to a box, the yaw is locked to 200 degrees every frame.
            transform.rotation = Quaternion.Euler(0, 200, 0);
        }
    }
}
