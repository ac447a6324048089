using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{
    public bool hasKey;
    public bool hasFragment1;
    public bool hasFragment2;
    public bool hasFragment3;
    public GameObject keyObject1;
    public GameObject keyObject2;
    public GameObject keyObject3;
    public GameObject door1;
    public GameObject door2;
    public GameObject door3;
    public GameObject Fragment1;
    public GameObject Fragment2;
    public GameObject Fragment3;
    public SFXController sfxController;

    void Awake()
    {
        hasKey = false;
    }

    void OnTriggerEnter(Collider other)
    {
        // Tag comparisons are case-sensitive. The third key uses the lowercase tag "key3".
        if (other.tag == "Key1")               //si el player entra em el trigger de la key
        {
            Debug.Log("Cogiste la llave");
            hasKey = true;                   //la variable de la key passa a true
            keyObject1.SetActive(false);
            // Type 1 is the normal pickup sound.
            sfxController.PlayPickUpSFX(1);
        }
        if (other.tag == "Key2")               //si el player entra em el trigger de la key
        {
            Debug.Log("Cogiste la llave");
            hasKey = true;                   //la variable de la key passa a true
            keyObject2.SetActive(false);
            sfxController.PlayPickUpSFX(1);
        }
        if (other.tag == "key3")               //si el player entra em el trigger de la key
        {
            Debug.Log("Cogiste la llave");
            hasKey = true;                   //la variable de la key passa a true
            keyObject3.SetActive(false);
            sfxController.PlayPickUpSFX(1);
        }

        // Opening a door uses up the key, so each key opens one door. The key checks come first,
        // so touching a key and a door in the same call lets the new key open the door.
        if (other.tag == "Door" && hasKey == true)       //si el player entra en el trigger del door
        {
            hasKey = false;          //el haskey passa a fals 
            door1.SetActive(false);
        }    
        if (other.tag == "Door2" && hasKey == true)       //si el player entra en el trigger del door
        {
            hasKey = false;          //el haskey passa a fals 
            door2.SetActive(false);
        } 
        if (other.tag == "Door3" && hasKey == true)       //si el player entra en el trigger del door3
        {
            hasKey = false;          //el haskey passa a fals 
            door3.SetActive(false);
        }

        if (other.tag == "SoulFragment_1")   //si el player entra em el trigger del soulFragment1
        {
            hasFragment1 = true;         // la variable del fragment1 passa a true
            Fragment1.SetActive(false);
            // Type 2 is the spectral pickup sound.
            sfxController.PlayPickUpSFX(2);
        }
                                           //el mateix que amb fragment1 pero amb fragment2
        if (other.tag == "SoulFragment_2")
        {
            hasFragment2 = true;
            Fragment2.SetActive(false);
            sfxController.PlayPickUpSFX(2);
        }
                                           //el mateix que amb fragment1 pero amb fragment3
        if (other.tag == "SoulFragment_3")
        {
            hasFragment3 = true;
            Fragment3.SetActive(false);
            sfxController.PlayPickUpSFX(2);
        }
    }
}
