/*
 * Runs the game session. Init wires up player death and map activation, pausing works through
 * Time.timeScale, and the controller opens the win and lose windows and hands out rewards after an
 * ad. Opening and closing the map is a chain of event handlers, each of which unsubscribes itself
 * and subscribes the next. The map's single ActivateChangedEvent thus steps through putting the
 * weapon away, opening and showing the map, closing it, raising the weapon, and waiting for the
 * next open.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour {

    public GameGUIController gameGUIController;
    public Player player;
    public Map map;

    bool IsPause;
    bool IsGameStarted;

    public GameObject[] ButtonsADS;


    public void Init(GameGUIController gameGUIController)
    {
        this.gameGUIController = gameGUIController;
        player.IDieEvent += GameLose;
        player.Init();
        map.ActivateChangedEvent += MapStartOpen;
        
    }

    void Start()
    {

        StartNewPlay();
    }

    public void StartNewPlay()
    {
        IsGameStarted = true;
        IsPause = false;
    }

    public void ChangePause(bool value)
    {
        player.ChangePause(value);
        // A timeScale of zero freezes scaled time, so the 30 second wait in TimeOnButtons does not
        // advance while the game is paused.
        Time.timeScale = value ? 0 : 1;
        Debug.Log(value);
    }

    [ContextMenu("Win")]
    public void GameComplete()
    {
        IsGameStarted = false;
        gameGUIController.OpenWinWindow();
    }

    [ContextMenu("Lose")]
    public void GameLose(IBattleUnit player)
    {
        IsGameStarted = false;
        Debug.Log("YouLose");
        gameGUIController.OpenLoseWindow();

    }

    public void PressWantAddHP()
    {
        // If the ad cannot be shown, nothing is granted and the buttons stay on.
        if (!Ads.instance.ShowRewAds())
            return;



        ChangePause(true);
        gameGUIController.CloseGuiWindow();
        // The id picks the reward in ShowedADS: 0 for health, 1 for food, 2 for radiation.
        ShowedADS(0);
        OffButtonsADS();
    }

    [ContextMenu("AddFood")]
    public void PressWantAddFood()
    {
        if (!Ads.instance.ShowRewAds())
            return;



        ChangePause(true);
        gameGUIController.CloseGuiWindow();
        ShowedADS(1);
        OffButtonsADS();
    }
    public void PressWantAddEnergy()
    {
        if (!Ads.instance.ShowRewAds())
            return;

        ChangePause(true);
        gameGUIController.CloseGuiWindow();
        ShowedADS(2);
        OffButtonsADS();
    }

    /// <summary>
    /// Each reward is a flat 100; an id other than 0, 1 or 2 grants nothing.
    /// </summary>
    void ShowedADS(int idResource)
    {
        switch (idResource)
        {
            case 0:
                gameGUIController.ShowPriceWindow("YOU'VE GOT FULL HEALTH");
                player.AddHealth(100f);
                break;
            case 1:
                gameGUIController.ShowPriceWindow("YOU'VE GOT FULL FOOD");
                player.AddSatiety(100f);
                break;
            case 2:
                gameGUIController.ShowPriceWindow("YOU'VE GOT EMPTY RADIATION");
                player.AddRadiation(-100f);
                break;
        }
    }

    /// <summary>
    /// All ad buttons go off together and come back together after the wait, whichever one was
    /// pressed.
    /// </summary>
    void OffButtonsADS()
    {

        foreach (var item in ButtonsADS)
        {
            item.SetActive(false);
        }
        StartCoroutine("TimeOnButtons");

    }

    IEnumerator TimeOnButtons()
    {
        yield return new WaitForSeconds(30);
        foreach (var item in ButtonsADS)
        {
            item.SetActive(true);
        }
    }


    public void Update()
    {
    }

    // ---open map start chain
    public void MapStartOpen()
    {
        map.ActivateChangedEvent -= MapStartOpen;
        // The next step is subscribed before PutWeapon is called, so a hand that reports at once
        // is still caught.
        player.weaponController.ActiveHand.PutChangeEvent += MapOpenContinue;
        player.weaponController.ActiveHand.PutWeapon();
        gameGUIController.CloseGuiWindow();
    }
    public void MapOpenContinue(HandWithGun hand)
    {
        player.weaponController.ActiveHand.PutChangeEvent -= MapOpenContinue;
        hand.IsActiveHand = true;
        map.ContinueOpenMap();
        map.ActivateChangedEvent += MapOpenEnd;
    }
    public void MapOpenEnd()
    {
        map.ActivateChangedEvent -= MapOpenEnd;
        gameGUIController.mapWindow.ShowWindow();
        // MapStartClose is subscribed before OpenEnd, so the next map activation starts closing.
        map.ActivateChangedEvent += MapStartClose;
        map.OpenEnd();
    }
    // ---open map start chain




    // ---close map start chain
    public void MapStartClose()
    {
        map.ActivateChangedEvent -= MapStartClose;
        gameGUIController.mapWindow.CloseWindow();
        map.ActivateChangedEvent += MapCloseContinue;
        map.ContinueCloseMap();
    }
    public void MapCloseContinue()
    {
        map.ActivateChangedEvent -= MapCloseContinue;
        player.weaponController.ActiveHand.PutChangeEvent += MapCloseEnd;
        player.weaponController.ActiveHand.GetUpWeapon();

    }
    public void MapCloseEnd(HandWithGun hand)
    {
        player.weaponController.ActiveHand.PutChangeEvent -= MapCloseEnd;
        gameGUIController.gameGUIWindow.ShowWindow();
        map.CloseEnd();
        // Subscribing MapStartOpen last lets the next map activation open the map again.
        map.ActivateChangedEvent += MapStartOpen;


    }
    // ---close map start chain
}
