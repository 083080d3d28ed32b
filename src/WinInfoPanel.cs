/*
 * Relays the end of an animation to EndAnimateEvent, if anyone listens.
 */
using UnityEngine;
using System;

public class WinInfoPanel : MonoBehaviour {

    public Action EndAnimateEvent;

    public void EndAnimate()
    {
        if (EndAnimateEvent != null)
            EndAnimateEvent();
    }

}
