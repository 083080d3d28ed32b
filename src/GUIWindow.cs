using UnityEngine;

/// <summary>
/// A window that is shown or hidden as a whole: the HUD and the map window.
/// </summary>
public class GUIWindow : MonoBehaviour
{
    public void ShowWindow()
    {
        gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        gameObject.SetActive(false);
    }
}
