/*
 * Checks the menu scripts: the level select, the colour and accessory shops, the coin-bought
 * environment and the loading hints. Screens are wired in code, given one frame for Awake and
 * Start, then driven through their button methods. An ad's outcome is fixed beforehand with
 * Advertisement.ReadyForTest. Unlocks are saved in PlayerPrefs, which Host.Clear leaves alone.
 * Several tests therefore read keys directly or rebuild a screen in a fresh scene to see saved
 * state come back.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    static LevelLockManager LevelSelect()
    {
        var select = Go().AddComponent<LevelLockManager>();
        select.buttons = LockedButtons(9);
        foreach (var b in select.buttons) b.AddComponent<Button>();
        select.viewSlider = Go().AddComponent<Scrollbar>();
        select.slideValue = 0.25f;
        Host.Frame();
        return select;
    }

    [Fact]
    public void LevelSelectShowsSavedUnlocksAndStartsALevel()
    {
        // A saved levelTwo must open the first button, level two, and remove its lock child. The
        // second button must stay locked.
        PlayerPrefs.SetInt("levelTwo", 1);
        var select = LevelSelect();
        Assert.Equal(0, select.buttons[0].transform.GetChildCount());
        Assert.True(select.buttons[0].GetComponent<Button>().interactable);
        Assert.True(LockShown(select.buttons[1]));
        Assert.False(select.buttons[1].GetComponent<Button>().interactable);

        // The asserted 0.25 follows if each move steps by slideValue from 0: clamping keeps both
        // left steps at 0, and one right step gives 0.25.
        select.moveLeft();
        select.moveLeft();
        select.moveRight();
        Assert.Equal(0.25f, select.viewSlider.value);

        // startLevel must store the index as currentLevel and go through the loading scene.
        select.startLevel(4);
        Assert.Equal(4, PlayerPositionManager.currentLevel);
        Assert.Equal("loading", Application.levelRequested);
        select.backToMain();
        Assert.Equal("startMenu", Application.levelRequested);
    }

    [Fact]
    public void FinishingEachLevelOpensTheNextOnTheLevelSelect()
    {
        var gm = Gameplay();
        Host.Frame();
        // Nine completions come from one GameManager. Host.Clear keeps PlayerPrefs, so the rebuilt
        // level select must show all nine buttons open.
        for (int level = 0; level < 9; level++) gm.nextLevel();
        Host.Clear();
        var select = LevelSelect();
        Assert.All(select.buttons, b => Assert.True(b.GetComponent<Button>().interactable));
    }

    static ColourSelectionManager ColourShop()
    {
        var shop = Go().AddComponent<ColourSelectionManager>();
        shop.DiaLog = Hidden();
        shop.NoAd = Hidden();
        shop.ColorButtons = LockedButtons(8);
        shop.galvanized = new Material();
        Host.Frame();
        return shop;
    }

    [Fact]
    public void JeepColourIsFreeOrUnlockedByAFinishedRewardAd()
    {
        var shop = ColourShop();
        // Colour 3 is locked and no ad is ready, so the no-ad panel shows and the material keeps
        // its default colour.
        shop.ChangeVehicle(3);
        Assert.True(shop.NoAd.activeSelf);
        Assert.False(shop.DiaLog.activeSelf);
        Assert.Equal(default(Color), shop.galvanized.color);
        shop.OkClicked();

        // A finished ad must open colour 3 only: after the next frame, button 3 shows no lock
        // while button 2 keeps its own.
        Advertisement.ReadyForTest(ShowResult.Finished);
        shop.ChangeVehicle(3);
        Assert.True(shop.DiaLog.activeSelf);
        shop.YesClicked();
        Assert.False(shop.DiaLog.activeSelf);
        Host.Frame();
        Assert.False(LockShown(shop.ColorButtons[3]));
        Assert.True(LockShown(shop.ColorButtons[2]));

        shop.ChangeVehicle(3);
        var colourThree = shop.galvanized.color;
        Assert.Equal(3, PlayerPrefs.GetInt("JeepColour"));
        shop.ChangeVehicle(0);
        Assert.Equal(0, PlayerPrefs.GetInt("JeepColour"));
        Assert.NotEqual(colourThree, shop.galvanized.color);

        // Changing only the saved colour must make the next frame apply colour 3 again.
        PlayerPrefs.SetInt("JeepColour", 3);
        Host.Frame();
        Assert.Equal(colourThree, shop.galvanized.color);
    }

    [Fact]
    public void OnlyAFinishedAdUnlocksAndOnlyWhatItWasShownFor()
    {
        var shop = ColourShop();
        // A skipped ad must leave ButtonLock5 unset. Show also clears the readied result, so no ad
        // stays ready afterwards.
        Advertisement.ReadyForTest(ShowResult.Skipped);
        shop.ChangeVehicle(5);
        shop.YesClicked();
        Assert.Equal(0, PlayerPrefs.GetInt("ButtonLock5"));

        shop.NoClicked();
        // With AssetNum 1 the reward key is ButtonLockAssets1. The colour key ButtonLock1 and the
        // asset key for 5 must stay unset.
        PlayerPrefs.SetInt("AssetNum", 1);
        Advertisement.ReadyForTest(ShowResult.Finished);
        AdInitializer.ShowUnityAdIncentivizedForJeepAssets();
        Assert.Equal(1, PlayerPrefs.GetInt("ButtonLockAssets1"));
        Assert.Equal(0, PlayerPrefs.GetInt("ButtonLock1"));
        Assert.Equal(0, PlayerPrefs.GetInt("ButtonLockAssets5"));
    }

    [Fact]
    public void JeepAccessoryIsUnlockedByARewardAdAndShownInTheLevel()
    {
        var shop = Go().AddComponent<JeepAssetsManager>();
        shop.DiaLog = Hidden();
        shop.NoAd = Hidden();
        shop.JeepAssetsBtn = LockedButtons(3);
        shop.Assets = new[] { Go(), Go(), Go() };
        Host.Frame();

        // Accessory 0 is locked and no ad is ready, so every asset stays shown.
        shop.ChangeVehicle(0);
        Assert.True(shop.NoAd.activeSelf);
        Assert.True(shop.Assets.All(a => a.activeSelf));

        Advertisement.ReadyForTest(ShowResult.Finished);
        shop.ChangeVehicle(2);
        Assert.True(shop.DiaLog.activeSelf);
        shop.YesClicked();
        Host.Frame();
        Assert.False(LockShown(shop.JeepAssetsBtn[2]));
        Assert.True(LockShown(shop.JeepAssetsBtn[0]));
        shop.ChangeVehicle(2);
        Assert.Equal(new[] { false, false, true }, shop.Assets.Select(a => a.activeSelf));

        // In a fresh scene, the level's jeep must show the same accessory at start, so the choice
        // travels through saved state.
        Host.Clear();
        var jeep = Go().AddComponent<JeepAssetsImplementation>();
        jeep.JeepAssets = new[] { Go(), Go(), Go() };
        Host.Frame();
        Assert.Equal(new[] { false, false, true }, jeep.JeepAssets.Select(a => a.activeSelf));
    }

    [Fact]
    public void EnvironmentIsBoughtWithEnoughCoinsAndOnlyThenOpens()
    {
        PlayerPrefs.SetInt("BusTotalCoins", 500);
        var shop = Go().AddComponent<EnvSelection>();
        shop.busSelection = Hidden();
        shop.LoadingSpin = Hidden();
        shop.BlackOut = Go();
        shop.TotalCoins = Go().AddComponent<Text>();
        shop.LockEnv1 = LockedButtons(1)[0];
        Host.Frame();
        Assert.Equal("500", shop.TotalCoins.text);
        Assert.True(LockShown(shop.LockEnv1));

        shop.SelectEnv(shop.LockEnv1);
        Assert.False(shop.LoadingSpin.activeSelf);
        // 600 is more than the 500 held, so nothing is spent or unlocked. 300 then leaves 200 and
        // saves LockEnv1 as 1.
        shop.PurchaseEnv1(600);
        Assert.Equal(500, PlayerPrefs.GetInt("BusTotalCoins"));
        Assert.True(LockShown(shop.LockEnv1));

        shop.PurchaseEnv1(300);
        Assert.Equal(200, PlayerPrefs.GetInt("BusTotalCoins"));
        Assert.Equal("200", shop.TotalCoins.text);
        Assert.Equal(1, PlayerPrefs.GetInt("LockEnv1"));
        shop.SelectEnv(shop.LockEnv1);
        // Only after the purchase does selecting show the spinner and hide the shop. Close brings
        // the bus selection back.
        Assert.True(shop.LoadingSpin.activeSelf);
        Assert.False(shop.gameObject.activeSelf);
        shop.Close();
        Assert.True(shop.busSelection.activeSelf);
    }

    [Fact]
    public void LoadingScreenShowsOneHintAndEachInTurn()
    {
        var seen = new bool[3];
        // Each of 60 fresh loads must show exactly one hint. If the pick were even among three,
        // one hint missing from all 60 loads would have odds near 3 × (2/3)^60, below one in ten
        // billion.
        for (int load = 0; load < 60; load++)
        {
            Host.Clear();
            var loading = Go().AddComponent<LoadingHelpHandler>();
            var hints = new[] { loading.Help1 = Go(), loading.Help2 = Go(), loading.Help3 = Go() };
            Host.Frame();
            Assert.Single(hints, h => h.activeSelf);
            for (int i = 0; i < 3; i++) seen[i] |= hints[i].activeSelf;
        }
        Assert.All(seen, Assert.True);
    }
}
