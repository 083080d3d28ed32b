/*
 * Builds the sample scene with GameScene's Make and Add helpers. A camera object carrying
 * MouseOrbit, Camera and Animation orbits a Model object. A CameraSwitch points at that camera
 * object, a BackgroundSwitch points at a Background object, and a GUI gets a new skin. All of them
 * sit under one inactive root that is activated last, so their links are set before anything
 * wakes.
 */
using UnityEngine;

/// <summary>
/// The sample scene, built in code: a camera orbiting a model, two switches and their captions.
/// </summary>
public class SampleScene
{
    public MouseOrbit Orbit;
    public StopCAM CameraSwitch;
    public VisibleBG BackgroundSwitch;
    public SampleSceneGUI Gui;

    public static SampleScene Build()
    {
        Host.NewScene();
        SampleScene scene = new SampleScene();
        GameObject root = GameScene.Make("SampleScene", null);
        scene.Orbit = GameScene.Add<MouseOrbit>("Main Camera", root);
        scene.Orbit.gameObject.AddComponent<Camera>();
        scene.Orbit.gameObject.AddComponent<Animation>();
        scene.Orbit.target = GameScene.Make("Model", root).transform;
        scene.CameraSwitch = GameScene.Add<StopCAM>("CameraSwitch", root);
        scene.CameraSwitch.camAnim = scene.Orbit.gameObject;
        scene.BackgroundSwitch = GameScene.Add<VisibleBG>("BackgroundSwitch", root);
        scene.BackgroundSwitch.BG = GameScene.Make("Background", root);
        scene.Gui = GameScene.Add<SampleSceneGUI>("GUI", root);
        scene.Gui.mySkin = new GUISkin();
        root.SetActive(true);
        return scene;
    }
}
