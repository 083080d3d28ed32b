/*
 * Builds the game's scene in code and returns the pieces that Program reads afterwards. Build
 * calls Host.NewScene and then has AddAssets register the prefabs, item templates and sounds with
 * Resources. It then makes each scene object through Make, Add or Window under one parentless root
 * and wires their fields together. A parentless object starts inactive while a child stays active
 * in itself, so nothing under the root wakes until Build turns the root on at the end. The order
 * matters: GameGUIController's Awake calls into gameController, backpackWindow, weatherController,
 * pauseWindow and priceWindow, so all of them must be set before the root is activated.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene and the assets it loads, built in code as the scene file and its prefabs hold them.
/// The objects are built inactive, their fields set, and then activated.
/// </summary>
public class GameScene
{
    public GameGUIController Gui;
    public Camera Camera;
    public CameraRepeat CameraRepeat;
    /// <summary>
    /// Holds only the last of the three ADS buttons made in Build; all three are in
    /// GameController.ButtonsADS.
    /// </summary>
    public ConversionButton ConversionButton;
    public ResourcesCreator Creator;
    public SoundUser SoundUser;
    public MainMusic Music;
    public Sounder Sounder;

    public static GameScene Build()
    {
        Host.NewScene();
        AddAssets();
        GameScene scene = new GameScene();
        GameObject root = Make("Scene", null);

        scene.Camera = Add<Camera>("Main Camera", root);
        scene.Camera.gameObject.AddComponent<CameraInfo>().cam = scene.Camera;
        scene.Camera.gameObject.AddComponent<CullDistance>().EnableCullDistance = true;
        scene.CameraRepeat = Add<CameraRepeat>("Weapon Camera", root);
        scene.CameraRepeat.CameraParent = scene.Camera.transform;

        Player player = Add<Player>("Player", root);
        player.weaponController = player.gameObject.AddComponent<WeaponController>();
        // The hand is a child object of the player and is WeaponController's ActiveHand, where
        // Player.UseWeapon puts a weapon.
        player.weaponController.ActiveHand = Add<HandWithGun>("Hand", player.gameObject);

        GameObject canvas = Make("Canvas", root);
        GUIWindow hud = Add<GUIWindow>("HUD", canvas);
        GameController game = Add<GameController>("GameController", root);
        game.player = player;
        game.map = Add<Map>("Map", root);
        game.ButtonsADS = new GameObject[3];
        // Makes ButtonADS0 to ButtonADS2 under the HUD, each with speed 2.
        for (int i = 0; i < 3; i++)
        {
            scene.ConversionButton = Add<ConversionButton>("ButtonADS" + i, hud.gameObject);
            scene.ConversionButton.speed = 2;
            game.ButtonsADS[i] = scene.ConversionButton.gameObject;
        }

        WeatherController weather = Add<WeatherController>("Weather", root);
        weather.SkyWeather = Add<Renderer>("Sky", weather.gameObject);
        weather.Rain = Add<MyRainScript>("Rain", weather.gameObject);
        // Rain starts hidden; a scenario's ApplyWeather sets it active to that scenario's IsRain,
        // which here only LowRain and Storm set true.
        weather.Rain.gameObject.SetActive(false);
        weather.lighting = Add<Lighting>("Lighting", weather.gameObject);
        weather.dayNightController = Add<DayNightController>("DayNight", weather.gameObject);
        weather.sunnyScenario = Add<BasicWeatherScenario>("Sunny", weather.gameObject);
        weather.cloudyScenario = Add<BasicWeatherScenario>("Cloudy", weather.gameObject);
        weather.foggyScenario = Add<BasicWeatherScenario>("Foggy", weather.gameObject);
        weather.lowRainScenario = Add<BasicWeatherScenario>("LowRain", weather.gameObject);
        weather.lowRainScenario.IsRain = true;
        weather.stormScenario = Add<BasicWeatherScenario>("Storm", weather.gameObject);
        weather.stormScenario.IsRain = true;
        weather.sandstormScenario = Add<BasicWeatherScenario>("SandStorm", weather.gameObject);

        DropController drop = Add<DropController>("Drop", root);
        // The Drops object is shared: ResourcesCreator gets the same transform as its parent.
        drop.DropParent = Make("Drops", root).transform;
        scene.Creator = Add<ResourcesCreator>("ResourcesCreator", root);
        scene.Creator.parent = drop.DropParent;
        scene.SoundUser = Add<SoundUser>("SoundUser", root);

        GameGUIController gui = canvas.AddComponent<GameGUIController>();
        scene.Gui = gui;
        gui.gameController = game;
        gui.weatherController = weather;
        gui.gameGUIWindow = hud;
        gui.mapWindow = Window<GUIWindow>("MapWindow", canvas);
        gui.pauseWindow = Window<PauseWindow>("PauseWindow", canvas);
        gui.pauseWindow.LabelText = Add<Text>("Label", gui.pauseWindow.gameObject);
        gui.priceWindow = Window<PriceWindow>("PriceWindow", canvas);
        gui.priceWindow.LabelText = Add<Text>("Label", gui.priceWindow.gameObject);
        // EndGame and each window in it start inactive, and the win and lose windows also get
        // EndGame as their Parent.
        GameObject endGame = Make("EndGame", canvas);
        endGame.SetActive(false);
        gui.winWindow = Window<WinWindow>("WinWindow", endGame);
        gui.winWindow.Parent = endGame;
        Add<WinInfoPanel>("WinInfoPanel", gui.winWindow.gameObject);
        gui.loseWindow = Window<LoseWindow>("LoseWindow", endGame);
        gui.loseWindow.Parent = endGame;
        // LoadingWindow stands under the canvas, not under EndGame, and starts hidden.
        gui.loseWindow.LoadingWindow = Make("LoadingWindow", canvas);
        gui.loseWindow.LoadingWindow.SetActive(false);

        BackpackWindow backpack = Window<BackpackWindow>("BackpackWindow", canvas);
        gui.backpackWindow = backpack;
        backpack.player = player;
        backpack.Buttons = Make("Buttons", backpack.gameObject);
        backpack.Buttons.SetActive(false);
        // Eight cells, Cell0 to Cell7, each with an Image as its background, an Icon image and a
        // Count text.
        backpack.Cells = new BackpackCell[8];
        for (int i = 0; i < backpack.Cells.Length; i++)
        {
            BackpackCell cell = Add<BackpackCell>("Cell" + i, backpack.gameObject);
            cell.BackCell = cell.gameObject.AddComponent<Image>();
            cell.ItemImage = Add<Image>("Icon", cell.gameObject);
            cell.ItemCount = Add<Text>("Count", cell.gameObject);
            cell.DefaultImage = new Sprite { name = "Cell" };
            cell.SelectedImage = new Sprite { name = "SelectedCell" };
            backpack.Cells[i] = cell;
        }

        // MainMusic and Sounder keep themselves across scene loads, so they stand at the root.
        scene.Music = Add<AudioSource>("Music", null).gameObject.AddComponent<MainMusic>();
        // The clip is set while the object is still inactive, so it is already in place when the
        // AudioSource wakes.
        scene.Music.GetComponent<AudioSource>().clip = new AudioClip { name = "MainTheme" };
        scene.Music.playOnAwake = true;
        scene.Sounder = Add<Sounder>("Sounder", null);

        // Only these three are turned on: the root brings every child with it, and the assets stay
        // as Resources.Add left them.
        foreach (GameObject go in new[] { root, scene.Music.gameObject, scene.Sounder.gameObject })
            go.SetActive(true);
        return scene;
    }

    /// <summary>
    /// The contents of Resources: the ads prefab, the item templates, a prefab per item and the sounds.
    /// </summary>
    static void AddAssets()
    {
        // Each asset is made with no parent, so it starts inactive, and is then handed to
        // Resources.Add.
        Ads ads = Add<Ads>("ADS", null);
        ads.waitSecWithoutAds = 30;
        Resources.Add("Prefab/ADS", ads.gameObject);
        BackpackObjects templates = Add<BackpackObjects>("BackpackObjects", null);
        templates.backPackObjects = new List<BackpackObject>();
        // One template and one prefab per tag, in the order Enum.GetValues gives, which is by
        // value: Ak47 (1) first, Aid last.
        foreach (Tags tag in Enum.GetValues<Tags>())
        {
            templates.backPackObjects.Add(new BackpackObject { type = tag, icon = new Sprite { name = tag.ToString() } });
            // Each item prefab is keyed Prefab/ plus the tag's name, for example Prefab/Shotgun,
            // and its GameResource keeps Count at 0.
            Resources.Add("Prefab/" + tag, Add<GameResource>(tag.ToString(), null).gameObject);
        }
        Resources.Add("Prefab/BackpackObjects", templates.gameObject);
        // StaticData.Audio finds these under Sounds/ by the clip names.
        foreach (string sound in new[] { "BtnDown", "NoAmmo", "Fire" })
            Resources.Add("Sounds/" + sound, new AudioClip { name = sound });
    }

    /// <summary>
    /// A root is made inactive; a child is active in itself, under its inactive root.
    /// </summary>
    internal static GameObject Make(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        if (parent == null)
            go.SetActive(false);
        else
            go.transform.SetParent(parent.transform);
        return go;
    }

    internal static T Add<T>(string name, GameObject parent) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// A window that the scene holds closed.
    /// </summary>
    static T Window<T>(string name, GameObject parent) where T : Component
    {
        T window = Add<T>(name, parent);
        // The window is closed in itself, so it stays hidden even after the root is turned on,
        // until something activates it.
        window.gameObject.SetActive(false);
        return window;
    }
}
