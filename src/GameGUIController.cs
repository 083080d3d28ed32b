using UnityEngine;

/// <summary>
/// The scene's GUI root and the start of the play: its Awake readies the game, the backpack and the weather,
/// and puts back a saved game.
/// </summary>
public class GameGUIController : MonoBehaviour
{
    public GameController gameController;
    public BackpackWindow backpackWindow;
    public WeatherController weatherController;

    public GUIWindow gameGUIWindow;
    public GUIWindow mapWindow;
    public PauseWindow pauseWindow;
    public PriceWindow priceWindow;
    public WinWindow winWindow;
    public LoseWindow loseWindow;

    void Awake()
    {
        gameController.Init(this);
        backpackWindow.Init();
        weatherController.Init();
        pauseWindow.PressResumeEvent += Resume;
        priceWindow.PressResumeEvent += Resume;
        pauseWindow.Save = SaveGame;
        if (SaveController.HasSaveGame())
            LoadGame();
    }

    /// <summary>
    /// The HUD's pause button.
    /// </summary>
    public void PressPause()
    {
        gameController.ChangePause(true);
        CloseGuiWindow();
        pauseWindow.ShowWindow();
    }

    void Resume(bool pause)
    {
        gameController.ChangePause(pause);
        pauseWindow.CloseWindow();
        gameGUIWindow.ShowWindow();
    }

    public void OpenWinWindow()
    {
        CloseGuiWindow();
        winWindow.OpenWindow();
    }

    public void OpenLoseWindow()
    {
        CloseGuiWindow();
        loseWindow.OpenWindow();
    }

    public void CloseGuiWindow()
    {
        gameGUIWindow.CloseWindow();
    }

    public void ShowPriceWindow(string text)
    {
        priceWindow.ShowWindow(text);
    }

    /// <summary>
    /// The weapon in hand is saved last, where LoadOldBackPackFromSave takes it to put it back in hand.
    /// An empty hand is saved as an entry of no type: using it changes nothing, so the hand stays empty.
    /// </summary>
    void SaveGame()
    {
        Player player = gameController.player;
        PlayerSaveData data = new PlayerSaveData();
        data.PlayerPosition = player.transform.position;
        data.PlayerRotation = player.transform.eulerAngles;
        data.PlayerHP = player.Health;
        data.PlayerSatiety = player.Satiety;
        data.PlayerRadiation = player.Radiation;
        data.backpack = backpackWindow.GetBackPackItemsForSave();
        data.backpack.Add(new BackpackObjectForSave(player.weaponController.ActiveHand.Weapon ?? new BackpackObject()));
        SaveController.SavePrefData("Data", data);
        PlayerPrefs.Save();
    }

    void LoadGame()
    {
        Player player = gameController.player;
        PlayerSaveData data = SaveController.LoadPrefData<PlayerSaveData>("Data");
        player.transform.position = data.PlayerPosition;
        player.transform.eulerAngles = data.PlayerRotation;
        player.Health = data.PlayerHP;
        player.Satiety = data.PlayerSatiety;
        player.Radiation = data.PlayerRadiation;
        backpackWindow.LoadOldBackPackFromSave(data.backpack);
    }
}
