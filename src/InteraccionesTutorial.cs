/*
 * Shows tutorial hint text while the player stays inside tagged trigger zones, gated by the
 * dimension value read from dimck.DimCheck. Start hides the label. OnTriggerStay shows it and sets
 * the text on every physics step the overlap lasts. OnTriggerExit hides it.
 */
using UnityEngine;
using UnityEngine.UI;
public class InteraccionesTutorial : MonoBehaviour
{
    public Text popUp;
    public TpDimension dimck;
    void Start()
    {
        popUp.gameObject.SetActive(false);
    }
    void OnTriggerStay(Collider other)
    {
        // The first four hints need DimCheck 0 and the last needs 1. When several zones overlap in
        // one step, the hint checked later overwrites the text.
        if(other.tag == "Tutorial1"&& dimck.DimCheck==0)
        {
            popUp.gameObject.SetActive(true);
            popUp.text="I should be able to move that rock with my bare hands (Press 'E' to move the rock)";
        }
        if(other.tag == "Amulet1"&& dimck.DimCheck==0)
        {
            popUp.gameObject.SetActive(true);
            popUp.text="Looks like the lucky charm that my mother gave me a while ago";
        }
        if(other.tag == "Amulet2"&& dimck.DimCheck==0)
        {
            popUp.gameObject.SetActive(true);
            popUp.text="Hmmm... I feel this will be useful here";
        }
        if(other.tag == "Power1"&& dimck.DimCheck==0)
        {
            popUp.gameObject.SetActive(true);
            popUp.text="Should I use the amulet here? (Press 'Q' to use the amulet)";
        }
        if(other.tag == "Fantasma1"&& dimck.DimCheck==1)
        {
            popUp.gameObject.SetActive(true);
            popUp.text="I can't move that box while I'm in this dimension";
        }
    }
        void OnTriggerExit(Collider other)
    {
            // This hides the label on leaving any collider, tagged or not.
            popUp.gameObject.SetActive(false);
    }
}
