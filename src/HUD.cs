/*
 * Shows HUD icons for the soul fragments and the key from the flags of two PlayerControllers.
 * Awake hides every icon. Each Update then turns a fragment icon on when either controller holds
 * that fragment. The key icon is set on or off from each controller in turn.
 */
using UnityEngine;

public class HUD : MonoBehaviour
{
    public PlayerController kaoriController;
    public PlayerController phantomController;
    public GameObject Fragment1;
    public GameObject Fragment2;
    public GameObject Fragment3;
    public GameObject key;

    void Awake()
    {
        Fragment1.SetActive(false);
        Fragment2.SetActive(false);
        Fragment3.SetActive(false);
        key.gameObject.SetActive(false);
    }

    void Update()
    {
        // Fragment icons are only ever switched on here, so once shown they stay visible.
        if(kaoriController.hasFragment1)
        {
            Fragment1.SetActive(true);
        }
        if(kaoriController.hasFragment2)
        {
            Fragment2.SetActive(true);
        }        
        if(kaoriController.hasFragment3)
        {
            Fragment3.SetActive(true);
        }
        if (kaoriController.hasKey)
        {
            key.SetActive(true);
        }
        if(!kaoriController.hasKey)
        {
            key.SetActive(false);
        }

        // The phantom checks run after the kaori ones, so the key icon's final state each frame
        // follows phantomController.hasKey. LlaveCheck copies kaori's key flag onto the phantom.
        if(phantomController.hasFragment1)
        {
            Fragment1.SetActive(true);
        }
        if(phantomController.hasFragment2)
        {
            Fragment2.SetActive(true);
        }        
        if(phantomController.hasFragment3)
        {
            Fragment3.SetActive(true);
        }
        if (phantomController.hasKey)
        {
            key.SetActive(true);
        }
        if(!phantomController.hasKey)
        {
            key.SetActive(false);
        }
    }
}
