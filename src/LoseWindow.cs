/*
 * Lose screen buttons. Both reset Time.timeScale to 1, since the game may be paused, then load
 * scene 1 to restart with a loading panel shown, or load scene 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LoseWindow : MonoBehaviour {

    public GameObject Parent;
    public GameObject LoadingWindow;

	public void PressRestart()
    {
        Time.timeScale = 1;
        LoadingWindow.SetActive(true);
        SceneManager.LoadScene(1);
    }

    public void PressGoToChooseLevel()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }
    


    public void OpenWindow()
    {
        Parent.SetActive(true);
        gameObject.SetActive(true);
    }
}
