/*
 * Hides the door object when a collider tagged Player, whose PlayerController has hasKey set,
 * enters this trigger; any other entry only logs a message.
 */
using UnityEngine;

public class DoorOpen : MonoBehaviour
{
    PlayerController playerC;
    public GameObject door;

    void OnTriggerEnter(Collider other)
    {
        if(other.tag.Equals("Player"))
        {
            // playerC is cached across entries and stays null until the first Player-tagged
            // collider arrives.
            playerC = other.GetComponent<PlayerController>();
        }
        if(other.tag.Equals("Player") && playerC != null && playerC.hasKey.Equals(true))
        {
            door.gameObject.SetActive(false);
        }
        else
        {
            Debug.Log("No tienes la llave");
        }
    }

}
