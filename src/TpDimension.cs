using UnityEngine;

public class TpDimension : MonoBehaviour
{
    public PickUp pick;
    public SFXController sfxController;
    public float fadeTime;
    /// <summary>
    /// 0 is the normal dimension and 1 the spectral one. It flips on each Q press, as ListaPos's
    /// own toggle does for the pink boxes.
    /// </summary>
    public int DimCheck;

    // Update is called once per frame
    void Update()
    {
        // Q does nothing while attached to a box, as in ListaPos.
        if (pick.ifIn == 0)
        {
            if (Input.GetKeyDown("q") && DimCheck == 0)
            {
                DimCheck = 1;
                // Moves the player 100 units along -X, where ListaPos sends the pink boxes.
                transform.position = transform.position + new Vector3(-100, 0, 0);
                StartCoroutine(sfxController.ChangeAmbient(fadeTime));
            }
            else if (Input.GetKeyDown("q") && DimCheck == 1)
            {
                DimCheck = 0;
                transform.position = transform.position + new Vector3(100, 0, 0);
                StartCoroutine(sfxController.ChangeAmbient(fadeTime));
            }
        }
    }
}
