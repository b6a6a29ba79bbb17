/*
 * Builds each menu screen in code and checks it through Host: the main menu, the gun shop and four
 * level-select styles (buttons, previews, pictures, colliders). Each Build method fills the screen
 * component's fields and, where it applies, sets the shared back and opened delegates. Builder
 * maps a test string to a Build method, so theory tests can drive any screen the same way. Tests
 * load a scene index with a builder and call Empty for the indexes a screen may load. They then
 * tap objects and assert on the loaded scene, saved preferences, active states, colours and
 * recorded ad, sound and Android calls.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : World
{
    MainMenuButtonScript menu;
    GunSelection shop;
    LevelSelection1 buttons;
    LevelSelection previews;
    LevelSelectionSceneScript pictures;
    Levels colliders;
    /// <summary>
    /// Set by the Build method of the screen under test. The main menu leaves it unset, so
    /// BackLeavesTheMenu has no main case.
    /// </summary>
    Action back;
    /// <summary>
    /// Counts unlocked levels in the terms of the current screen. Only the button, picture and
    /// collider builders set it.
    /// </summary>
    Func<int> opened;

    static GameObject Hidden(string name, Transform parent = null)
    {
        GameObject go = Make(name, parent);
        go.SetActive(false);
        return go;
    }

    static void Tap(GameObject target)
    {
        // Steps one frame after the click so the screen's input handling has run before the
        // asserts.
        Host.Click(target);
        Host.Step();
    }

    static Color Colour(GameObject button) { return button.GetComponent<SpriteRenderer>().color; }

    void BuildMainMenu()
    {
        menu = MainCamera().gameObject.AddComponent<MainMenuButtonScript>();
        menu.playButton = Clickable("play");
        menu.moreButton = Clickable("more", 0, -2);
        menu.exitButton = Clickable("exit", 0, -4);
    }

    void BuildGunShop()
    {
        shop = MainCamera().gameObject.AddComponent<GunSelection>();
        shop.buttonClick = new AudioClip("click");
        shop.txTotalSocre = Make("score").AddComponent<TextMesh>();
        shop.Locked = Make("locked");
        shop.Guns = new[] { Make("gun0"), Hidden("gun1") };
        shop.left = Clickable("left", -2);
        shop.right = Clickable("right", 2);
        shop.buyButton = Clickable("buy", 0, -2);
        shop.Select = Clickable("select", 0, -4);
        shop.backButton = Clickable("back", 0, 2);
        back = () => Tap(shop.backButton);
    }

    void BuildButtonSelect()
    {
        MainCamera();
        buttons = Make("select").AddComponent<LevelSelection1>();
        buttons.gameObject.AddComponent<AudioSource>();
        buttons.loading = Hidden("loading");
        buttons.backBtn = Make("back");
        buttons.levels = new GameObject[20];
        // Each of the 20 buttons starts disabled with a lock child at index 0. A level counts as
        // opened when its Button is enabled and that lock is hidden.
        for (int i = 0; i < 20; i++)
        {
            buttons.levels[i] = Make("button" + i);
            buttons.levels[i].AddComponent<Button>().enabled = false;
            buttons.levels[i].AddComponent<Image>();
            Make("lock", buttons.levels[i].transform);
        }
        // This screen exposes back as a method, so it is called directly rather than tapped.
        back = buttons.backbuttton;
        opened = () => buttons.levels.Count(b => b.GetComponent<Button>().enabled && !b.transform.GetChild(0).gameObject.activeSelf);
    }

    void BuildPreviewSelect()
    {
        MainCamera();
        previews = Make("select").AddComponent<LevelSelection>();
        foreach (FieldInfo f in typeof(LevelSelection).GetFields())
            if (f.FieldType == typeof(GameObject)) f.SetValue(previews, Hidden(f.Name));
        previews.lvl.SetActive(true);
        previews.close = Clickable("close", 2, -3);
        previews.start = Clickable("start", -2, -3);
        previews.close.SetActive(false);
        previews.start.SetActive(false);
        previews.back = Clickable("back", 0, 3);
        // Clickable level3 and level5 sit under lvl, so hiding lvl while a preview is open also
        // hides them.
        foreach (int n in new[] { 3, 5 }) Clickable("level" + n, n).transform.SetParent(previews.lvl.transform);
        previews.levels = new GameObject[16];
        for (int i = 0; i < 16; i++) (previews.levels[i] = Make("button" + i)).AddComponent<Button>().enabled = false;
        back = () => Tap(previews.back);
    }

    void BuildPictureSelect()
    {
        pictures = MainCamera().gameObject.AddComponent<LevelSelectionSceneScript>();
        pictures.sound_touch = new AudioClip("touch");
        // Five pictures at x -4, -2, 0, 2 and 4; the locks that match them start hidden.
        pictures.LevelPictures = Enumerable.Range(0, 5).Select(i => Clickable("picture" + i, 2 * i - 4)).ToArray();
        pictures.Locks = Enumerable.Range(0, 5).Select(i => Hidden("lock" + i)).ToArray();
        pictures.levelLockedDialogue = Hidden("locked dialog");
        Clickable("close", 0, -3).transform.SetParent(pictures.levelLockedDialogue.transform);
        // The close button starts hidden inside the hidden dialog; opening the dialog must show
        // both.
        pictures.levelLockedDialogue.transform.GetChild(0).gameObject.SetActive(false);
        pictures.Backbutton = Clickable("back", 0, 3);
        pictures.loading = Hidden("loading");
        back = () => Tap(pictures.Backbutton);
        opened = () => pictures.Locks.Count(l => !l.activeSelf);
    }

    void BuildColliderSelect()
    {
        colliders = MainCamera().gameObject.AddComponent<Levels>();
        colliders.buttonsound = new AudioClip("tap");
        // Four colliders at x -3, -1, 1 and 3 start with their BoxCollider off; opened counts the
        // ones the screen turns on.
        colliders.levels = Enumerable.Range(1, 4).Select(n => Clickable("level" + n, 2 * n - 5)).ToArray();
        foreach (GameObject level in colliders.levels) level.GetComponent<BoxCollider>().enabled = false;
        colliders.locked = Enumerable.Range(1, 4).Select(n => Make("lock" + n)).ToArray();
        colliders.loading = Hidden("loading");
        colliders.buttonBack = Clickable("back", 0, 3);
        back = () => Tap(colliders.buttonBack);
        opened = () => colliders.levels.Count(l => l.GetComponent<BoxCollider>().enabled);
    }

    Action Builder(string name)
    {
        switch (name)
        {
            case "main": return BuildMainMenu;
            case "gun": return BuildGunShop;
            case "buttons": return BuildButtonSelect;
            case "previews": return BuildPreviewSelect;
            case "pictures": return BuildPictureSelect;
            // Any name not matched above, including 'colliders', builds the collider screen.
            default: return BuildColliderSelect;
        }
    }

    [Fact]
    public void MainMenu()
    {
        Load(0, BuildMainMenu);
        Empty(2);
        Tap(menu.playButton);
        Assert.Equal(new[]
        {
            "MobileAds.Initialize YOUR_ADMOB_APP_ID", "RequestBanner", "RequestInterstitial",
            "HeyzapAds.start YOUR_HEYZAP_PUBLISHER_ID", "HZInterstitialAd.fetch default", "HZInterstitialAd.show default",
        }, Host.adCalls);
        // The tapped button turns gray and stays gray through 0.15 s; it is white again by 0.25 s.
        Assert.Equal(Color.gray, Colour(menu.playButton));
        Host.Run(0.15f);
        Assert.Equal(Color.gray, Colour(menu.playButton));
        Host.Run(0.1f);
        Assert.Equal(Color.white, Colour(menu.playButton));
        Host.Run(0.2f);
        // The switch to scene 2 comes later: the scene is still 0 at 0.45 s and 2 by 0.55 s.
        Assert.Equal(0, Application.loadedLevel);
        Host.Run(0.1f);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void MainMenuMoreOpensAppsAndExitSendsMail()
    {
        Load(0, BuildMainMenu);
        Tap(menu.moreButton);
        Tap(menu.exitButton);
        Assert.Equal(new[] { AdNetworkID_Android.MORE_APPS_URL }, Host.openedUrls);
        Assert.Equal("sendEmail", Host.androidCalls.Last().method);
        // Exit sends the feedback mail and greys its button without leaving the scene; both
        // buttons are white again after 0.25 s.
        Assert.Equal(Color.gray, Colour(menu.exitButton));
        Host.Run(0.25f);
        Assert.Equal(Color.white, Colour(menu.moreButton));
        Assert.Equal(Color.white, Colour(menu.exitButton));
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void GunShop()
    {
        PlayerPrefs.SetInt("Score", 2501);
        Load(1, BuildGunShop);
        Empty(2);
        Host.Step();
        Tap(shop.right);
        // The right arrow hides gun 0 and shows gun 1 with its locked marker.
        Assert.Equal("Total Score = 2501", shop.txTotalSocre.text);
        Assert.False(shop.Guns[0].activeSelf);
        Assert.True(shop.Guns[1].activeSelf && shop.Locked.activeSelf);
        Tap(shop.buyButton);
        Assert.Equal(1, PlayerPrefs.GetInt("Gun1"));
        Assert.False(shop.Locked.activeSelf);
        Tap(shop.Select);
        Assert.Equal(2, Application.loadedLevel);
        // Right, buy and select each play the click sound once on the camera.
        Assert.Equal(3, Host.sounds.Count(s => s == "Main Camera:click"));
    }

    [Fact]
    public void GunShopPriceMustBeExceeded()
    {
        // A score of exactly 2500 buys nothing, while 2501 in GunShop does, so the score must
        // exceed 2500.
        PlayerPrefs.SetInt("Score", 2500);
        Load(1, BuildGunShop);
        Tap(shop.right);
        Tap(shop.buyButton);
        Assert.Equal(0, PlayerPrefs.GetInt("Gun1"));
    }

    [Fact]
    public void GunShopBuysOnlyTheShownGun()
    {
        PlayerPrefs.SetInt("Score", 9999);
        Load(1, BuildGunShop);
        Tap(shop.right);
        // Two lefts from gun 1 leave gun 0 shown, and buying then unlocks Gun0 only.
        Tap(shop.left);
        Tap(shop.left);
        Assert.True(shop.Guns[0].activeSelf);
        Tap(shop.buyButton);
        Assert.Equal(0, PlayerPrefs.GetInt("Gun1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Gun0"));
        Assert.DoesNotContain("here", Host.log);
    }

    [Fact]
    public void LevelSelectByButtons()
    {
        PlayerPrefs.SetInt("LevelOpen", 3);
        Load(2, BuildButtonSelect);
        Empty(5);
        Host.Step();
        // Saved progress 3 opens buttons 0 to 2; button 3 keeps its lock shown.
        Assert.Equal(3, opened());
        Assert.True(buttons.levels[3].transform.GetChild(0).gameObject.activeSelf);
        // Calling button2 shows loading at once and hides the back button and that button's image.
        // Scene 5 loads only after the next step.
        buttons.button2();
        Assert.True(buttons.loading.activeSelf);
        Assert.False(buttons.backBtn.activeSelf);
        Assert.False(buttons.levels[2].GetComponent<Image>().enabled);
        Host.Step();
        Assert.Equal(5, Application.loadedLevel);
    }

    [Theory]
    [InlineData("buttons", "LevelOpen", 0, 1)]
    [InlineData("buttons", "LevelOpen", 21, 20)]
    [InlineData("pictures", "levels", 0, 1)]
    [InlineData("colliders", "levels", 0, 1)]
    public void LevelsOpenedFromSavedProgress(string select, string key, int saved, int open)
    {
        // Out-of-range progress is clamped and saved back: 0 becomes 1, and for the 20 buttons, 21
        // becomes 20.
        PlayerPrefs.SetInt(key, saved);
        Load(2, Builder(select));
        Host.Step();
        Assert.Equal(open, PlayerPrefs.GetInt(key));
        Assert.Equal(open, opened());
    }

    [Fact]
    public void LevelSelectWithPreviews()
    {
        PlayerPrefs.SetInt("LevelOpenSuv_lvl2", 1);
        Load(2, BuildPreviewSelect);
        Empty(7, "level3");
        Host.Step();
        // The flag for group Suv level 2 enables only button index 2.
        Assert.Equal(new[] { 2 }, Enumerable.Range(0, 16).Where(i => previews.levels[i].GetComponent<Button>().enabled));
        previews.button3();
        // Opening preview 3 swaps the level list and back button for its preview, stage, close and
        // start objects.
        Assert.True(previews.m3.activeSelf && previews.ms3.activeSelf && previews.close.activeSelf && previews.start.activeSelf);
        Assert.False(previews.lvl.activeSelf || previews.back.activeSelf);
        Tap(previews.close);
        Assert.False(previews.m3.activeSelf || previews.close.activeSelf || previews.start.activeSelf);
        Assert.True(previews.lvl.activeSelf && previews.back.activeSelf);
        Tap(GameObject.Find("level3"));
        Assert.True(previews.m3.activeSelf);
        Tap(previews.start);
        // A tap on the level3 collider chooses the same preview as button3, and start loads that
        // scene by name.
        Assert.Equal("level3", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ClosingAPreviewForgetsItsStage(bool colliders)
    {
        Load(2, BuildPreviewSelect);
        Empty(7, "level3");
        Empty(9, "level5");
        Host.Step();
        if (colliders)
        {
            // Closing must clear the earlier choice, so level5 chosen afterwards is the one start
            // loads.
            previews.button3();
            Tap(previews.close);
            Assert.False(previews.ms3.activeSelf);
            Tap(GameObject.Find("level5"));
            Tap(previews.start);
            Assert.Equal("level5", Application.loadedLevelName);
        }
        else
        {
            Tap(GameObject.Find("level5"));
            // The same rule holds the other way: a collider choice closed by close_func gives way
            // to button3.
            previews.close_func();
            previews.button3();
            previews.start_func();
            Host.Step();
            Assert.Equal("level3", Application.loadedLevelName);
        }
    }

    [Theory]
    [InlineData("LevelOpenBoos_lvl1", 11)]
    [InlineData("LevelOpenSuv_lvl1", 1)]
    [InlineData("LevelOpenZoom_lvl4", 9)]
    public void PreviewGroupFlagsEnableTheirButtons(string key, int button)
    {
        PlayerPrefs.SetInt(key, 1);
        Load(2, BuildPreviewSelect);
        Host.Step();
        // Each group flag enables a single button, at its own index.
        Assert.Equal(new[] { button }, Enumerable.Range(0, 16).Where(i => previews.levels[i].GetComponent<Button>().enabled));
    }

    [Fact]
    public void PreviewChoiceOfAnEarlierVisitIsForgotten()
    {
        // A static choice left from an earlier visit must not win over the tap on level5 in this
        // one.
        LevelSelection.l1 = true;
        Load(2, BuildPreviewSelect);
        Empty(1, "level1");
        Empty(9, "level5");
        Tap(GameObject.Find("level5"));
        Tap(previews.start);
        Assert.Equal("level5", Application.loadedLevelName);
    }

    [Fact]
    public void LevelSelectByPictures()
    {
        PlayerPrefs.SetInt("levels", 3);
        Load(2, BuildPictureSelect);
        Empty(4);
        Host.Step();
        // Saved progress 3 unlocks pictures 0 to 2 and leaves the last two locked.
        Assert.Equal(new[] { false, false, false, true, true }, pictures.Locks.Select(l => l.activeSelf));
        Tap(pictures.LevelPictures[1]);
        // Picture 1 loads scene 4.
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void LockedPictureOpensTheDialogUntilClosed()
    {
        PlayerPrefs.SetInt("levels", 3);
        Load(2, BuildPictureSelect);
        Empty(1);
        Empty(5);
        GameObject dialog = pictures.levelLockedDialogue, close = dialog.transform.GetChild(0).gameObject;
        Tap(pictures.LevelPictures[3]);
        // A locked picture opens the dialog and its close button without showing loading.
        Assert.True(dialog.activeSelf && close.activeSelf);
        Assert.False(pictures.loading.activeSelf);
        Tap(pictures.LevelPictures[0]);
        Tap(pictures.Backbutton);
        // While the dialog is open, taps on picture 0 and on back leave scene 2 loaded.
        Assert.Equal(2, Application.loadedLevel);
        Tap(close);
        Assert.False(dialog.activeSelf || close.activeSelf);
        Tap(pictures.LevelPictures[2]);
        // After close hides the dialog, picture 2 loads scene 5.
        Assert.Equal(5, Application.loadedLevel);
    }

    [Fact]
    public void LevelSelectByColliders()
    {
        PlayerPrefs.SetInt("levels", 2);
        Load(2, BuildColliderSelect);
        Empty(4, "level2");
        Empty(5, "level3");
        Host.Step();
        // Saved progress 2 removes the first two locks.
        Assert.Equal(new[] { false, false, true, true }, colliders.locked.Select(l => l.activeSelf));
        Tap(colliders.levels[2]);
        // Index 2 is still locked, so tapping it loads nothing; index 1 loads the scene named
        // level2.
        Assert.Equal(2, Application.loadedLevel);
        Tap(colliders.levels[1]);
        Assert.Equal("level2", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("gun", 1, 0)]
    [InlineData("buttons", 2, 0)]
    [InlineData("previews", 3, 1)]
    [InlineData("pictures", 3, 2)]
    [InlineData("colliders", 3, 2)]
    public void BackLeavesTheMenu(string select, int scene, int below)
    {
        Load(scene, Builder(select));
        Empty(below);
        Host.Step();
        // Back moves each screen to the scene given as below.
        back();
        Host.Step();
        Assert.Equal(below, Application.loadedLevel);
    }

    [Theory]
    [InlineData("main", 2)]
    [InlineData("gun", 2)]
    [InlineData("buttons", 0)]
    [InlineData("previews", 2)]
    [InlineData("colliders", 2)]
    public void EscapeActsOnlyOnAndroid(string select, int sceneAfter)
    {
        Load(2, Builder(select));
        Empty(0);
        Host.Step();
        Host.Press(KeyCode.Escape);
        Host.Step(2);
        // Off Android, escape makes no Android calls, shows no interstitial and stays on scene 2.
        Assert.Empty(Host.androidCalls);
        Assert.DoesNotContain("ShowInterstitial", Host.adCalls);
        Assert.Equal(2, Application.loadedLevel);
        // After switching platform, scene 2 is loaded again so the screen starts under Android.
        Host.SetPlatform(RuntimePlatform.Android);
        Host.LoadScene(2);
        Host.Step();
        Host.Press(KeyCode.Escape);
        Host.Step(2);
        Assert.Equal(sceneAfter, Application.loadedLevel);
        // Screens that stay on scene 2 show the exit dialog instead of leaving. Only the main menu
        // also shows an interstitial.
        Assert.Equal(sceneAfter == 2, Host.androidCalls.Any(c => c.method == "ShowExitDialog"));
        Assert.Equal(select == "main", Host.adCalls.Contains("ShowInterstitial"));
        Assert.Empty(Host.errors);
    }
}
