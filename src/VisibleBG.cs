/*
 * A click on this object's collider toggles whether BG is active. Because myCheck starts true, the
 * first click hides BG. The method returns the flag it has just set.
 */
using UnityEngine;
using System;
 
[System.Serializable]
public partial class VisibleBG : MonoBehaviour
{
    public GameObject BG;
    public bool myCheck;
 
    public VisibleBG() { myCheck = true; }
 
    public virtual bool OnMouseDown()
    {
        if (myCheck)
        {
            BG.SetActive(false);
            myCheck = false;
            return myCheck;
        }
        else
        {
            if (!myCheck)
            {
                BG.SetActive(true);
                myCheck = true;
            }
            return myCheck;
        }
    }
    public virtual void Main() {}
}
