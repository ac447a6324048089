using UnityEngine;

/// <summary>
/// Mirrors Kaori's key onto the phantom every frame, including losing it. The phantom's own key
/// state is therefore overwritten by Kaori's.
/// </summary>
public class LlaveCheck: MonoBehaviour
{
    public bool hasLlave;
    public PlayerController kaoriCheck;
    public PlayerController phantomCheck;
    // Start is called before the first frame update
    void Start()
    {
        hasLlave = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(kaoriCheck.hasKey){
            hasLlave = true;
        }
        if(hasLlave)
        {
            phantomCheck.hasKey = true;
        }
        if(!kaoriCheck.hasKey){
            hasLlave = false;
        }
        if(!hasLlave)
        {
            phantomCheck.hasKey = false;
        }
    }
}   
