/*
 * Message panel for a granted reward: it shows the text, and on resume hides itself and raises
 * PressResumeEvent with false.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
public class PriceWindow : MonoBehaviour
{
    public Action<bool> PressResumeEvent;
    public Text LabelText;

    public void ShowWindow(string text)
    {
        LabelText.text = text;
        gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        gameObject.SetActive(false);
    }

    public void PressResume()
    {
        CloseWindow();
        if (PressResumeEvent != null)
            PressResumeEvent(false);
    }
}
