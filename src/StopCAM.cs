/*
 * A click on this object's collider toggles camAnim's Animation. Because myCheck starts true, the
 * first click stops the animation and the next plays it. Each click returns the new flag.
 */
using UnityEngine;
using System;
 
[System.Serializable]
public partial class StopCAM : MonoBehaviour
{
    public GameObject camAnim;
    public bool myCheck;
 
    public StopCAM() { myCheck = true; }
 
    public virtual bool OnMouseDown()
    {
        if (myCheck)
        {
            camAnim.GetComponent<Animation>().Stop();
            myCheck = false;
            return myCheck;
        }
        else if (!myCheck)
        {
            camAnim.GetComponent<Animation>().Play();
            myCheck = true;
            return myCheck;
        }
        return false;
    }
    public virtual void Main() {}
}
