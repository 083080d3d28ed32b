/*
 * Win screen buttons. Both navigation buttons restore timeScale to 1 and load scene 0, and the two
 * store buttons open store pages through Application.OpenURL. OpenWindow shows the parent and this
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WinWindow : MonoBehaviour {

    public GameObject Parent;

	public void PressGoToChooseLevel()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }

    public void PressGoToMainMenu()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }

    public void PressRateUs()
    {
        Application.OpenURL("market://details?id=com.brivarel.radiationisland");
    }

    public void PressMoreGames()
    {
        Application.OpenURL("market://search?q=pub:Example+Studio");
    }

    public void OpenWindow()
    {
        Parent.SetActive(true);
        gameObject.SetActive(true);
    }
}
