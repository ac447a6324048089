/*
 * Copies each soul fragment flag one way, every frame, from phantomCheck to kaoriCheck. Each
 * fragment passes through this object's own flag, which latches once set. After that the copy into
 * kaoriCheck repeats every frame, even if the phantom's flag is later cleared.
 */
using UnityEngine;

public class FragmentCheck : MonoBehaviour
{
    public PlayerController kaoriCheck;
    public PlayerController phantomCheck;
    public bool hasFragment1;
    public bool hasFragment2;
    public bool hasFragment3;
    // Start is called before the first frame update
    void Start()
    {
        hasFragment1 = false;
        hasFragment2 = false;
        hasFragment3 = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(phantomCheck.hasFragment1){
            hasFragment1 = true;
        }
        // The latched flag, not the phantom's current flag, drives the copy. So
        // kaoriCheck.hasFragment1 is set true again each frame.
        if(hasFragment1)
        {
            kaoriCheck.hasFragment1 = true;
        }

        if(phantomCheck.hasFragment2)
        {
            hasFragment2 = true;
        }

        if(hasFragment2)
        {
            kaoriCheck.hasFragment2 = true;
        }

        if(phantomCheck.hasFragment3)
        {
            hasFragment3 = true;
        }
        if(hasFragment3)
        {
            kaoriCheck.hasFragment3 = true;
        }
    }
}   
