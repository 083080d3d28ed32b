using UnityEngine;
using System;
using System.Collections;

public class Map : MonoBehaviour
{
    /// <summary>
    /// Raised when the map button is pressed and when a raise or a lowering of the map has ended.
    /// </summary>
    public Action ActivateChangedEvent;
    public bool IsOpen;

    public void PressMapButton()
    {
        ActivateChanged();
    }

    /// <summary>
    /// The map moves over the next frame, so the event comes after the caller has subscribed its next step.
    /// </summary>
    public void ContinueOpenMap()
    {
        StartCoroutine("Move");
    }

    public void ContinueCloseMap()
    {
        StartCoroutine("Move");
    }

    IEnumerator Move()
    {
        yield return null;
        ActivateChanged();
    }

    public void OpenEnd()
    {
        IsOpen = true;
    }

    public void CloseEnd()
    {
        IsOpen = false;
    }

    void ActivateChanged()
    {
        if (ActivateChangedEvent != null)
            ActivateChangedEvent();
    }
}
