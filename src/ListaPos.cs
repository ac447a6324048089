using UnityEngine;

public class ListaPos : MonoBehaviour
{
    public PickUp pick;
    public GameObject[] CajasR; //lista de cajas roses de l'escena.
    /// <summary>
    /// A separate toggle from TpDimension's DimCheck. It starts at 0 and flips on each Q press.
    /// </summary>
    int DimCheck;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Q does nothing while attached to a box, so boxes are not moved away with the player
        // joined to them.
        if (pick.ifIn == 0)
        {
            //PASAR LES COSES ROSES
            if (Input.GetKeyDown("q") && DimCheck == 0)
            {
                DimCheck = 1;
                foreach (GameObject Caja in CajasR)
                {
                    // Moves the pink boxes 100 units along -X. The opposite toggle adds 100 back,
                    // so an even number of presses restores them.
                    Caja.transform.position = Caja.transform.position + new Vector3(-100, 0, 0);
                }
            }
            else if (Input.GetKeyDown("q") && DimCheck == 1)
            {
                DimCheck = 0;
                foreach (GameObject Caja in CajasR)
                {
                    Caja.transform.position = Caja.transform.position + new Vector3(100, 0, 0);
                }
            }
        }
    }

}
