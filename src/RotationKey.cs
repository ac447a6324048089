using UnityEngine;

public class RotationKey : MonoBehaviour
{
    public float rotateSpeed;

    // Update is called once per frame
    void Update()
    {
        Rotate();
    }

    private void Rotate(){
        // rotateSpeed is in degrees per second around world up.
        transform.Rotate(Vector3.up, rotateSpeed * Time.deltaTime);

    }
}
