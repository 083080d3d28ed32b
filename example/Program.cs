/*
 * Picks one of two runs by its first argument. With "sample" it builds SampleScene, sets the Mouse
 * X axis to 1, and after two seconds logs the camera position, the switch states and the drawn
 * labels. Any other argument builds GameScene and, after ten seconds, logs the weather and the
 * player's values.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: builds the scene, activates it and runs its frames; `sample` runs the sample scene.
/// </summary>
public static class Program
{
    const float Frame = 1 / 30f;

    public static void Main(string[] args)
    {
        if (args.Length > 0 && args[0] == "sample")
        {
            SampleScene sample = SampleScene.Build();
            Input.axes["Mouse X"] = 1;
            Run(2);
            Debug.Log("Camera orbits the model: " + sample.Orbit.transform.position);
            Debug.Log("Camera animation playing: " + sample.CameraSwitch.OnMouseDown() + ", background shown: " + sample.BackgroundSwitch.OnMouseDown());
            Debug.Log("Labels: " + string.Join(" | ", GUI.drawn));
            return;
        }
        GameScene scene = GameScene.Build();
        Player player = scene.Gui.gameController.player;
        Debug.Log("Play started, HUD shown: " + scene.Gui.gameGUIWindow.gameObject.activeSelf);
        Run(10);
        Debug.Log("Weather: " + scene.Gui.weatherController.weatherState + ", health " + player.Health + ", food " + player.Satiety + ", radiation " + player.Radiation);
    }

    static void Run(float seconds)
    {
        // Runs seconds divided by the frame length, truncated, so about 30 frames per second of
        // game time.
        foreach (int frame in Enumerable.Range(0, (int)(seconds / Frame)))
            Host.Frame(Frame);
    }
}
