/*
 * Spins the object around its up axis and deactivates it when a Player-tagged collider touches it.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
{
    public float rotateSpeed;
    void Update()
    {
        Rotate();
    }

    private void Rotate(){
        // Scaling by deltaTime makes rotateSpeed degrees per second, independent of frame rate.
        transform.Rotate(Vector3.up, rotateSpeed * Time.deltaTime);


    }


    void OnTriggerEnter(Collider other){
        if(other.tag == "Player")
        {
            gameObject.SetActive(false);
        }
    }
}
