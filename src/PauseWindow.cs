/*
 * Pause panel. It shows its label, reports resume as false through PressResumeEvent, and leaves
 * the scene with timeScale restored to 1.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class PauseWindow : MonoBehaviour
{
    public Action<bool> PressResumeEvent;
    public Text LabelText;

    public void ShowWindow()
    {
        gameObject.SetActive(true);
        ChangeLabelText("Pause");
    }

    public void CloseWindow()
    {
        gameObject.SetActive(false);
    }

    public void PressResume()
    {
        if (PressResumeEvent != null)
            PressResumeEvent(false);
    }

    public Action Save;
    public void PressRestart()
    {
        // Restart reloads the level, scene 1, as the lose window's restart does, without saving.
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
    }
    public void PressToMenu()
    {
        Time.timeScale = 1;
        // Save must be assigned before this button is pressed; it runs before scene 0 is loaded.
        Save();
        SceneManager.LoadScene(0);
    }
    public void ChangeLabelText(string text = "Pause")
    {
        LabelText.text = text;
    }
}
