/*
 * Checks the backpack window, enemy loot drops, leaving to the menu and continuing, and the
 * settings store. Each test begins from Play.Start, which destroys every scene object, points
 * PlayerPrefs at a new temporary file, builds the scene and runs one 0.1 s frame. Cells are driven
 * through Click, which sends an empty PointerEventData to a cell's OnPointerClick. The continue
 * tests then call Play.Continue, which rebuilds the scene on the same settings file, so whatever
 * was saved before is read back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

public class ItemTests
{
    static void Click(BackpackCell cell)
    {
        cell.OnPointerClick(new PointerEventData());
    }

    [Fact]
    public void TheBackpackStacksWeaponsSelectsCellsUsesAndThrowsItems()
    {
        BackpackWindow backpack = Play.Start().Gui.backpackWindow;
        Player player = backpack.player;
        // A yaw of 90 degrees turns the player to face along x, which is why the throw at the end
        // of this test is checked on the x axis only.
        player.transform.eulerAngles = new Vector3(0, 90, 0);
        backpack.Open();
        backpack.AddItem(new BackpackObject { type = Tags.Ak47, Value = 90 });
        backpack.AddItem(new BackpackObject { type = Tags.Ak47, Value = 90 });
        backpack.AddItem(new BackpackObject { type = Tags.Pistol, Value = 30 });
        // The two Ak47 entries of 90 stack into cell 0 as 180, the pistol takes cell 1, and cell 2
        // stays empty.
        Assert.Equal(180, backpack.Cells[0].backpackObject.Value);
        Assert.True(backpack.Cells[1].ItemImage.enabled);
        Assert.Null(backpack.Cells[2].backpackObject);

        // Clicking the same cell twice selects and then deselects it: first the buttons show and
        // the sprite becomes SelectedCell, then both go back.
        Click(backpack.Cells[0]);
        Assert.True(backpack.Buttons.activeSelf);
        Assert.Equal("SelectedCell", backpack.Cells[0].BackCell.sprite.name);
        Click(backpack.Cells[0]);
        Assert.False(backpack.Buttons.activeSelf);
        Assert.Equal("Cell", backpack.Cells[0].BackCell.sprite.name);

        Click(backpack.Cells[1]);
        // Selecting cell 0 while cell 1 is selected returns cell 1 to the plain sprite, so only
        // one cell is marked at a time.
        Click(backpack.Cells[0]);
        Assert.Equal("Cell", backpack.Cells[1].BackCell.sprite.name);
        // Using the stacked Ak47 puts it in the active hand with Value 180 and empties cell 0. The
        // pistol then moves up from cell 1 to cell 0, and the buttons hide.
        backpack.UseItem();
        Assert.Equal(180, player.weaponController.ActiveHand.Weapon.Value);
        Assert.Equal(Tags.Pistol, backpack.Cells[0].backpackObject.type);
        Assert.False(backpack.Buttons.activeSelf);

        Click(backpack.Cells[0]);
        // Throwing empties the cell and spawns a Pistol clone under DropParent that carries the
        // entry's Value 30 as its count. The clone sits 1 unit along x with an x velocity of 600 /
        // 5 * 0.02 = 2.4.
        backpack.ThrowItem();
        Assert.Null(backpack.Cells[0].backpackObject);
        Transform thrown = DropController.Instance.DropParent.GetChild(0);
        Assert.Equal("Pistol(Clone)", thrown.gameObject.name);
        Assert.Equal(30, thrown.GetComponent<GameResource>().Count);
        Assert.Equal(1, thrown.position.x, 3);
        Assert.Equal(600 / 5f * 0.02f, thrown.GetComponent<Rigidbody>().velocity.x, 3);
    }

    [Fact]
    public void BackpackItemsChangeTheirStatAndAFullBackpackOrAnEmptyCellDoNothing()
    {
        BackpackWindow backpack = Play.Start().Gui.backpackWindow;
        Player player = backpack.player;
        // From 100 health, the -80 leaves 20, and an item of Value 50 brings it to the expected
        // 70. Satiety and radiation are expected to move by 50 the same way, to 70 and 30.
        player.AddHealth(-80);
        player.AddSatiety(-80);
        player.AddRadiation(80);
        // The backpack is still empty here, so clicking cell 0 shows no buttons.
        Click(backpack.Cells[0]);
        Assert.False(backpack.Buttons.activeSelf);

        foreach (Tags tag in new[] { Tags.Aid, Tags.Conserve, Tags.RadiationCure })
        {
            // Each item goes into cell 0 and is used at once, so cell 0 is empty again before the
            // next item is added.
            backpack.AddItem(new BackpackObject { type = tag, Value = 50 });
            Click(backpack.Cells[0]);
            backpack.UseItem();
        }
        Assert.Equal(new[] { 70f, 70f, 30f }, new[] { player.Health, player.Satiety, player.Radiation });

        for (int i = 0; i < 9; i++)
            backpack.AddItem(new BackpackObject { type = Tags.Conserve, Value = i });
        Assert.Equal(7, backpack.Cells[7].backpackObject.Value);
        Assert.Equal(8, backpack.GetBackPackItemsForSave().Count);
    }

    /// <summary>
    /// What each enemy type may drop, with the count each item comes with.
    /// </summary>
    static readonly Dictionary<TypeFauna, Dictionary<Tags, int>> Loot = new Dictionary<TypeFauna, Dictionary<Tags, int>>
    {
        [TypeFauna.FutureSoldier] = new Dictionary<Tags, int>
        {
            [Tags.Ak47] = 90, [Tags.M16] = 90, [Tags.Pistol] = 30, [Tags.Rocket] = 4, [Tags.Shotgun] = 16, [Tags.Skorpion] = 50,
            [Tags.UMP45] = 50, [Tags.Conserve] = 30, [Tags.RadiationCure] = 50, [Tags.Aid] = 50,
        },
        [TypeFauna.BigSpider] = new Dictionary<Tags, int> { [Tags.Conserve] = 30, [Tags.Aid] = 50 },
        [TypeFauna.SmallSpider] = new Dictionary<Tags, int> { [Tags.Conserve] = 30, [Tags.RadiationCure] = 50 },
        [TypeFauna.Zombie] = new Dictionary<Tags, int> { [Tags.RadiationCure] = 50 },
    };

    [Fact]
    public void EachEnemyDropsItsTableAsPushedPrefabs()
    {
        Play.Start();
        Transform drops = DropController.Instance.DropParent;
        // Each type in the table gets a new enemy and 60 DropLoot calls, and at least one drop is
        // required.
        foreach (TypeFauna type in Loot.Keys)
        {
            BaseEnemy enemy = new GameObject("Enemy").AddComponent<BaseEnemy>();
            enemy.typeEnemy = type;
            for (int i = 0; i < 60; i++)
                DropController.Instance.DropLoot(enemy);
            List<Transform> items = Enumerable.Range(0, drops.childCount).Select(drops.GetChild).ToList();
            // Clones are named after their Tags value plus (Clone), so stripping the suffix and
            // parsing the name gives each drop's tag. A name that is not a Tags value throws here.
            List<Tags> tags = items.Select(x => System.Enum.Parse<Tags>(x.gameObject.name.Replace("(Clone)", ""))).ToList();
            Assert.NotEmpty(items);
            // Counts the drops whose tag is at or below UMP45 in enum order. The test expects 60
            // of these for FutureSoldier, one per call, and 0 for every other type.
            Assert.Equal(type == TypeFauna.FutureSoldier ? 60 : 0, tags.Count(x => x <= Tags.UMP45));
            for (int i = 0; i < items.Count; i++)
            {
                // Each drop must carry the count from its type's table, mass 5 and an upward
                // velocity. A tag missing from that table makes the indexer throw
                // KeyNotFoundException.
                Assert.Equal(Loot[type][tags[i]], items[i].GetComponent<GameResource>().Count);
                Assert.Equal(5, items[i].GetComponent<Rigidbody>().mass);
                Assert.True(items[i].GetComponent<Rigidbody>().velocity.y > 0);
                // Destroying each drop at once removes it from DropParent, so the next type's list
                // holds only its own drops.
                Object.Destroy(items[i].gameObject);
            }
        }
    }

    [Fact]
    public void ToMenuSavesThePlayAndTheNextStartOfTheProgramContinuesIt()
    {
        GameGUIController gui = Play.Start().Gui;
        Player player = gui.gameController.player;
        player.transform.position = new Vector3(1, 2, 3);
        player.transform.eulerAngles = new Vector3(0, 90, 0);
        player.AddHealth(-40);
        player.AddSatiety(-30);
        player.AddRadiation(20);
        gui.backpackWindow.AddItem(new BackpackObject { type = Tags.Aid, Value = 50 });
        gui.backpackWindow.AddItem(new BackpackObject { type = Tags.Pistol, Value = 30 });
        player.UseWeapon(new BackpackObject { type = Tags.M16, Value = 90 });
        gui.PressPause();
        // Going to the menu requests scene 0, and the play must be saved by then, since Continue
        // reads it back from the file.
        gui.pauseWindow.PressToMenu();
        Assert.Equal(0, SceneManager.requested);

        gui = Play.Continue().Gui;
        player = gui.gameController.player;

        // The position is checked on z and the yaw of 90 on y. Health comes back as 100 - 40 = 60,
        // and satiety and radiation as they were left.
        Assert.Equal(3, player.transform.position.z, 3);
        Assert.Equal(90, player.transform.eulerAngles.y, 3);
        Assert.Equal(new[] { 60f, 70f, 20f }, new[] { player.Health, player.Satiety, player.Radiation });
        Assert.Equal(Tags.M16, player.weaponController.ActiveHand.Weapon.type);
        // The cells keep the order in which items were added, Aid then Pistol, and the pistol cell
        // gets its sprite back.
        Assert.Equal(new[] { Tags.Aid, Tags.Pistol }, gui.backpackWindow.Cells.Take(2).Select(x => x.backpackObject.type));
        Assert.Equal("Pistol", gui.backpackWindow.Cells[1].ItemImage.sprite.name);
    }

    [Fact]
    public void ContinuingWithNoWeaponInHandOrAnEmptySavedBackpackKeepsTheBackpackAsSaved()
    {
        GameGUIController gui = Play.Start().Gui;
        gui.backpackWindow.AddItem(new BackpackObject { type = Tags.Aid, Value = 50 });
        // Here the menu is pressed without pausing first.
        gui.pauseWindow.PressToMenu();
        gui = Play.Continue().Gui;
        Assert.Equal(Tags.Aid, gui.backpackWindow.Cells[0].backpackObject.type);
        // No weapon was put in hand before saving, so the restored hand holds none.
        Assert.Null(gui.gameController.player.weaponController.ActiveHand.Weapon);

        // Loading an empty saved list clears cell 0 rather than leaving the old entry.
        gui.backpackWindow.LoadOldBackPackFromSave(new List<BackpackObjectForSave>());
        Assert.Null(gui.backpackWindow.Cells[0].backpackObject);
    }

    [Fact]
    public void TheSettingsStoreKeepsFlagsAndTypedValuesWithDefaults()
    {
        Play.Start();
        // IsFirstPlay reads true once and false afterwards, so reading it records that the first
        // play has happened.
        Assert.True(SaveController.IsFirstPlay);
        Assert.False(SaveController.IsFirstPlay);
        Assert.False(SaveController.IsShowedTutorial);
        SaveController.IsShowedTutorial = true;
        Assert.True(SaveController.IsShowedTutorial);
        Assert.Equal(0, SaveController.IDLastShowedCamera);
        SaveController.IDLastShowedCamera = 3;
        Assert.Equal(3, SaveController.IDLastShowedCamera);

        SaveController.SetFloat("Speed", 1.5f);
        SaveController.SetInt("Level", 4);
        SaveController.SetBool("Sound", false);
        SaveController.SetString("Name", "x");
        Assert.Equal(1.5f, SaveController.GetFloat("Speed", 0));
        Assert.Equal(4, SaveController.GetInt("Level", 0));
        Assert.False(SaveController.GetBool("Sound", true));
        // Name was stored as a string, so reading it as an int gives the default 7. A missing key
        // likewise gives the default of its getter.
        Assert.Equal(7, SaveController.GetInt("Name", 7));
        Assert.Equal(2f, SaveController.GetFloat("Missing", 2));
        Assert.Equal("d", SaveController.GetString("Missing", "d"));

        // Saving under Data makes HasSaveGame true, and DeleteSaveGame makes it false again.
        SaveController.SavePrefData("Data", new PlayerSaveData());
        Assert.True(SaveController.HasSaveGame());
        SaveController.DeleteSaveGame();
        Assert.False(SaveController.HasSaveGame());
        SaveController.DeleteKey("Name");
        Assert.False(SaveController.HasKey("Name"));
        // DeleteAll also removes keys set earlier in the test, such as Level.
        SaveController.DeleteAll();
        Assert.False(SaveController.HasKey("Level"));
    }
}
