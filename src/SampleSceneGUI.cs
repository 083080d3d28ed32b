/*
 * Draws two fixed text labels on every GUI pass, setting the assigned skin first so both labels
 * use it.
 */
using UnityEngine;
using System;
 
[System.Serializable]
public partial class SampleSceneGUI : MonoBehaviour
{
    public GUISkin mySkin;
 
    public virtual void OnGUI()
    {
        GUI.skin = mySkin;
        GUI.Label( new Rect(40, 10, 200, 20), "Camera rotate on/off");
        GUI.Label( new Rect(210, 10, 200, 20), "Background visibility");
    }
    public virtual void Main() {}
}
