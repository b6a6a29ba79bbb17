/*
 * Builds a level scene in code and drives it through Host, checking game dialogs, the level clock,
 * spawners, hero health, the intro camera, mission text and the in-game timer. LevelWorld.Level
 * loads a scene index and, inside the load callback, creates the objects GameDialogs and
 * TimeController read. Most of them start inactive or disabled, so a test can see what pressing
 * play turns on. Tests then click objects, step frames or run seconds of game time, and assert on
 * active states, saved preferences, time scale, audio volume and recorded ad calls.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A level scene laid out as the game's: dialogs, clock and spawners on the main camera,
/// the play collider in the mission dialog and each dialog's button colliders inside it.</summary>
public abstract class LevelWorld : World
{
    /// <summary>
    /// Assigned inside the Level load callback, so it is null until Level has run.
    /// </summary>
    protected GameDialogs dialogs;
    protected TimeController clock;

    /// <summary>
    /// Parents with worldPositionStays false, so the position Clickable gave is kept as a local
    /// offset under the parent. The child can then be found by a path such as
    /// 'paused/Button_resume'.
    /// </summary>
    protected static GameObject Button(string name, GameObject parent, float x, float y = 0)
    {
        GameObject b = Clickable(name, x, y);
        b.transform.SetParent(parent.transform, false);
        return b;
    }

    /// <summary>
    /// Counts exact matches only, so a second interstitial shows up as 2 rather than being hidden
    /// by Contains.
    /// </summary>
    protected static int Shown(string ad) { return Host.adCalls.Count(a => a == ad); }

    /// <summary>
    /// The optional callback runs last inside the load and gets the camera object. Components it
    /// adds can therefore rely on dialogs, clock and the spawners being set already.
    /// </summary>
    protected void Level(int index, Action<GameObject> more = null)
    {
        Load(index, () =>
        {
            Camera cam = MainCamera();
            dialogs = cam.gameObject.AddComponent<GameDialogs>();
            dialogs.Cam = cam;
            dialogs.tmcash = Make("cash").AddComponent<TextMesh>();
            foreach (string d in new[] { "success", "failed", "timesup", "gameover", "paused", "allBG", "loading" })
            {
                GameObject g = Make(d);
                g.SetActive(false);
                // The object name is also the field name looked up by reflection, so each string
                // in the list must match a public GameDialogs field exactly.
                typeof(GameDialogs).GetField(d).SetValue(dialogs, g);
            }
            string[] names = { "Button_resume", "Button_restart", "Button_main", "Button_next", "home" };
            foreach (GameObject d in new[] { dialogs.paused, dialogs.failed, dialogs.timesup, dialogs.gameover, dialogs.success })
                for (int i = d == dialogs.paused ? 0 : d == dialogs.success ? 3 : 1; i < (d == dialogs.success ? 5 : 3); i++)
                    Button(names[i], d, 2 + 2 * i);
            Transform controllers = Make("controllers").transform;
            dialogs.pause = Button("pause", controllers.gameObject, -2);
            dialogs.joyStick = Make("joystick", controllers);
            dialogs.Btns = Make("buttons", controllers);
            dialogs.health = Make("health");
            dialogs.Player = Make("Player");
            dialogs.Player.tag = "Player";
            dialogs.MD = Make("mission dialog");
            // Play sits under the mission dialog, and GameObject.Find only returns active objects.
            // A lookup of 'play' therefore succeeds only while that dialog is shown.
            Button("play", dialogs.MD, 0);
            dialogs.rodused = Make("rod used", null, 3, 0, 4);
            dialogs.rodused.AddComponent<MapMarker>();
            dialogs.map = Make("map");
            GameObject image = Make("map image", dialogs.map.transform);
            // The map's images start disabled so LevelDialogs can check that play enables every
            // one of them.
            image.AddComponent<Image>().enabled = false;
            MapCanvasController map = image.AddComponent<MapCanvasController>();
            map.enabled = false;
            map.icon = Make("icon");
            map.icon.SetActive(false);
            GameObject frame = Make("frame", image.transform);
            frame.AddComponent<Image>().enabled = false;
            Make("border", frame.transform);
            Make("arrow", frame.transform).AddComponent<Image>().enabled = false;
            Make("compass", image.transform).AddComponent<Image>().enabled = false;
            // These start hidden so the tests can check that pressing play shows them, and that
            // pause or an end dialog hides them again.
            foreach (GameObject g in new[] { dialogs.Player, dialogs.health, dialogs.pause, dialogs.joyStick, dialogs.Btns })
                g.SetActive(false);

            clock = cam.gameObject.AddComponent<TimeController>();
            // The clock and both spawners start disabled, so PlayStartsWhatTheSceneUses can tell
            // which of them each scene's play turns on.
            clock.enabled = false;
            clock.cam = cam;
            clock.maincamera = cam.gameObject;
            clock.timeTM = Make("time").AddComponent<TextMesh>();
            clock.eneCounter = Make("enemies").AddComponent<TextMesh>();
            clock.buttonPaused = dialogs.pause;
            GameObject guard = Make("guard");
            guard.tag = "Enemy";
            guard.SetActive(false);
            // Both spawner types share one inactive guard template tagged Enemy and a single spawn
            // point at (10, 0, 10).
            foreach (EnemySpawnerBase s in new EnemySpawnerBase[] { cam.gameObject.AddComponent<EnemySpawner>(), cam.gameObject.AddComponent<EnemySpawner2>() })
            {
                s.enabled = false;
                s.enemy = guard;
                s.spawnPoints = new[] { Make("door", null, 10, 0, 10).transform };
            }
            if (more != null) more(cam.gameObject);
        });
    }

    /// <summary>CamFollowScript on the camera, its targets and the camFollow path.</summary>
    protected CamFollowScript Follow(GameObject cam)
    {
        // The target, the climb and jump dummies and the lc view are each a separate object at its
        // own position. Tests can then tell by identity which one the camera follows.
        CamFollowScript f = cam.AddComponent<CamFollowScript>();
        f.hero = dialogs.Player;
        f.target = Make("cell", null, 0, 0, 20);
        f.climbdummy = Make("climber", null, 10, 0, 0);
        f.jumpdummy = Make("jumper", null, -10, 0, 0);
        f.lcview = Make("lc view", null, 0, 10, 0);
        foreach (GameObject d in new[] { f.climbdummy, f.jumpdummy })
        {
            d.AddComponent<Animation>();
            d.SetActive(false);
        }
        // The climb dummy's waypoint list holds only its own transform.
        f.climbdummy.AddComponent<CharterScript1>().waypoints = new[] { f.climbdummy.transform };
        // The camFollow path runs at height 5 and z -10, from x 0 to x 20. CameraFlight checks the
        // camera's x along this span.
        iTweenPath path = Make("path").AddComponent<iTweenPath>();
        path.pathName = "camFollow";
        path.nodes.Add(new Vector3(0, 5, -10));
        path.nodes.Add(new Vector3(20, 5, -10));
        return f;
    }

    protected static bool Faces(Transform t, GameObject target)
    {
        // The dot product of two unit vectors exceeds 0.99 only within about 8 degrees, so this is
        // true only when the transform points almost straight at the target. A target at the
        // transform's own position gives a zero direction and so false.
        return Vector3.Dot(t.forward, (target.transform.position - t.position).normalized) > 0.99f;
    }
}

public class LevelTests : LevelWorld
{
    [Fact]
    public void LevelDialogs()
    {
        // Cash saved before the load is what the label must show after the first step.
        PlayerPrefs.SetInt("myCash", 100);
        Empty(4);
        Level(3);
        Host.Step();
        Assert.Equal("100", dialogs.tmcash.text);
        Host.Click(GameObject.Find("play"));
        Host.Step();
        Assert.True(dialogs.Player.activeSelf && dialogs.health.activeSelf && dialogs.pause.activeSelf && dialogs.joyStick.activeSelf && dialogs.Btns.activeSelf);
        Assert.False(dialogs.MD.activeSelf);
        Assert.True(clock.enabled && clock.GetComponent<EnemySpawner>().enabled && clock.GetComponent<EnemySpawner2>().enabled);
        Assert.True(dialogs.map.GetComponentsInChildren<Image>().All(i => i.enabled));
        Host.Click(dialogs.pause);
        Host.Step();
        Assert.True(dialogs.paused.activeSelf);
        Assert.False(dialogs.Player.activeSelf);
        // Pausing stops time completely and hides the player along with the controls.
        Assert.Equal(0, Time.timeScale);
        Host.Click(GameObject.Find("paused/Button_resume"));
        Host.Step();
        Assert.False(dialogs.paused.activeSelf);
        Assert.True(dialogs.Player.activeSelf && dialogs.map.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Host.Click(dialogs.pause);
        Host.Step();
        // Resuming through the method after a second pause leaves the audio volume at 1, the same
        // as the resume button.
        dialogs.Btn_Resume();
        Assert.Equal(1, AudioListener.volume);
        dialogs.Dia_Success();
        Assert.True(dialogs.success.activeSelf && dialogs.allBG.activeSelf);
        // Success adds 500 to the saved cash, 100 to 600, and in scene 3 sets LevelOpen to 2.
        Assert.Equal(600, PlayerPrefs.GetInt("myCash"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelOpen"));
        Host.Click(GameObject.Find("success/Button_next"));
        Host.Step();
        // Next loads the scene after the current one, 3 to 4, and the whole run must log no
        // errors.
        Assert.Equal(4, Application.loadedLevel);
        Assert.Empty(Host.errors);
    }

    [Theory]
    [InlineData(4, false, true, true)]
    [InlineData(8, true, false, true)]
    [InlineData(12, false, true, false)]
    [InlineData(13, true, true, true)]
    [InlineData(19, true, false, false)]
    public void PlayStartsWhatTheSceneUses(int scene, bool spawner, bool spawner2, bool marker)
    {
        // Each scene index enables its own mix of the two spawners and the map marker. Player,
        // pause, buttons and clock start in every case.
        Level(scene);
        Host.Click(GameObject.Find("play"));
        Host.Step(2);
        Assert.True(dialogs.Player.activeSelf && dialogs.pause.activeSelf && dialogs.Btns.activeSelf && clock.enabled);
        Assert.Equal(spawner, clock.GetComponent<EnemySpawner>().enabled);
        Assert.Equal(spawner2, clock.GetComponent<EnemySpawner2>().enabled);
        Assert.Equal(marker, dialogs.rodused.GetComponent<MapMarker>().isActive);
        Assert.Empty(Host.errors);
    }

    [Theory]
    [InlineData("Dia_Success", "home", 0)]
    [InlineData("Dia_Failed", "Button_restart", 5)]
    [InlineData("Dia_TimesUp", "Button_main", 0)]
    [InlineData("Dia_GameOver", "Button_restart", 5)]
    public void EndDialogsAndTheirButtons(string open, string button, int scene)
    {
        // Scene 0 is where home and Button_main lead; restart reloads the current scene 5.
        Empty(0);
        Level(5);
        Host.Click(GameObject.Find("play"));
        Host.Step(2);
        typeof(GameDialogs).GetMethod(open).Invoke(dialogs, null);
        // The dialog's object name is the method name after 'Dia_', in lower case; for example,
        // Dia_TimesUp gives 'timesup'.
        GameObject dialog = GameObject.Find(open.Substring(4).ToLower());
        Assert.True(dialog != null && dialogs.allBG.activeSelf);
        Assert.True(TimeController.isGamePaused);
        Assert.False(dialogs.Player.activeSelf || dialogs.joyStick.activeSelf || dialogs.map.activeSelf);
        Assert.Equal(0, AudioListener.volume);
        // Opening any end dialog shows exactly one interstitial and mutes audio until a button
        // leaves it.
        Assert.Equal(1, Shown("ShowInterstitial"));
        Host.Click(GameObject.Find(dialog.name + "/" + button));
        Host.Step();
        // Compares equal to null only once the dialog object is destroyed, which the scene change
        // does.
        Assert.True(dialog == null);
        Assert.Equal(scene, Application.loadedLevel);
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void SuccessAddsCashButNeverLowersLevelOpen()
    {
        // Saved progress 12 is above what scene 10 would unlock, so it must stay 12 while cash
        // still grows by 500.
        PlayerPrefs.SetInt("LevelOpen", 12);
        PlayerPrefs.SetInt("myCash", 40);
        Level(10);
        Host.Step();
        dialogs.Dia_Success();
        Assert.Equal(540, PlayerPrefs.GetInt("myCash"));
        Assert.Equal(12, PlayerPrefs.GetInt("LevelOpen"));
    }

    [Fact]
    public void LevelClock()
    {
        Level(5);
        Host.Click(GameObject.Find("play"));
        Host.Step();
        Host.Run(10.5f);
        // Scene 5 has a 150 s limit, and after 10.5 s the label reads 139, shown as remaining over
        // total.
        Assert.Equal("139/150", clock.timeTM.text);
        TimeController.enemyCounter = 4;
        Host.Step();
        Assert.Equal("4", clock.eneCounter.text);
        Host.Click(dialogs.pause);
        Host.Step();
        Assert.True(dialogs.paused.activeSelf);
        Assert.Contains("Chartboost.showInterstitial Default", Host.adCalls);
        // Thirty seconds spent paused leave the label at 139; only unpaused time counts down.
        Host.Run(30);
        Assert.Equal("139/150", clock.timeTM.text);
        Host.Click(GameObject.Find("paused/Button_resume"));
        Host.Run(2);
        // Two running seconds after resume take it from 139 to 137.
        Assert.Equal("137/150", clock.timeTM.text);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TimesUpOpensOnceAndClockStopsWhilePaused()
    {
        Level(3);
        Host.Click(GameObject.Find("play"));
        Host.Step();
        Host.Run(10.5f);
        // Success pauses the clock, so the 200 s that follow leave the 120 s limit of scene 3 at
        // 109 remaining.
        dialogs.Dia_Success();
        Host.Run(200);
        Assert.Equal("109/120", clock.timeTM.text);
        Assert.False(dialogs.timesup.activeSelf);
        dialogs.Btn_Resume();
        // 109.5 s are left, so 109 s of running leaves half a second and the times-up dialog stays
        // closed until the next second passes.
        Host.Run(109);
        Assert.False(dialogs.timesup.activeSelf);
        Host.Run(1);
        Assert.True(dialogs.timesup.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Host.Step(60);
        // Sixty more frames must not open it again. The two interstitials are one from success and
        // one from times up.
        Assert.Equal(2, Shown("ShowInterstitial"));
        Assert.Equal("0/120", clock.timeTM.text);
    }

    [Fact]
    public void ElapsedTime()
    {
        TextMesh display = null;
        // The display is created before GamePlayScript, so the script finds it at start; after 2.5
        // s it shows whole seconds.
        Load(3, () =>
        {
            display = Make("TimerDisplay").AddComponent<TextMesh>();
            Make("game").AddComponent<GamePlayScript>();
        });
        Host.Run(2.5f);
        Assert.Equal("2Seconds", display.text);
        Host.Run(1);
        Assert.Equal("3Seconds", display.text);
        // The timer exists only under its '(Clone)' name, as TimerPausesAndShifts finds it.
        Assert.Null(GameObject.Find("timerForgame"));
    }

    [Fact]
    public void TimerPausesAndShifts()
    {
        GameObject game = null;
        Load(3, () =>
        {
            Make("TimerDisplay").AddComponent<TextMesh>();
            game = Make("game");
            game.AddComponent<GamePlayScript>();
            game.SetActive(false);
        });
        // The game object is inactive for the first 5 s. The elapsed value later read as 2 shows
        // timing starts from activation, not from load.
        Host.Run(5);
        game.SetActive(true);
        Host.Step(2);
        Timer t = GameObject.Find("timerForgame(Clone)").GetComponent<Timer>();
        Host.Run(2.5f);
        t.pause();
        Host.Run(3);
        // 2.5 s running followed by 3 s paused reads 2. Only running time counts, and the value is
        // in whole seconds.
        Assert.Equal(2, t.GetElapsedTime());
        Assert.Equal("2Seconds", GameObject.Find("TimerDisplay").GetComponent<TextMesh>().text);
        t.resume();
        Host.Run(1);
        // One more running second after resume gives 3.5, which reads as 3.
        Assert.Equal(3, t.GetElapsedTime());
        t.pause();
        Host.Run(2);
        t.resume();
        Assert.Equal(3, t.GetElapsedTime());
        // Increment lowers the elapsed value by its argument, 3 to 2, and Decrement raises it, 2
        // to 4.
        t.Increment(1);
        Assert.Equal(2, t.GetElapsedTime());
        t.Decrement(2);
        Assert.Equal(4, t.GetElapsedTime());
        t.Decrement(10);
        Assert.Equal(0, t.GetElapsedTime());
        Host.Run(1.5f);
        t.Increment(100);
        Assert.Equal(0, t.GetElapsedTime());
    }

    herohealth Health(GameObject cam)
    {
        // The seven life sprites are assigned to the fields life1 to life7 by reflection. The lost
        // material is the marker Lost compares against.
        herohealth h = cam.AddComponent<herohealth>();
        h.theNewMaterial = new Material("lost");
        for (int i = 1; i <= 7; i++)
            typeof(herohealth).GetField("life" + i).SetValue(h, Make("life" + i).AddComponent<SpriteRenderer>().gameObject);
        h.buttons = dialogs.Btns;
        h.joystick = dialogs.joyStick;
        h.pausebtn = dialogs.pause;
        return h;
    }

    static int Lost(herohealth h)
    {
        // Counts lives whose renderer material is the lost material itself, compared by reference.
        return Enumerable.Range(1, 7).Count(i => ((GameObject)typeof(herohealth).GetField("life" + i).GetValue(h)).GetComponent<Renderer>().material == h.theNewMaterial);
    }

    [Fact]
    public void HeroHealthBar()
    {
        herohealth h = null;
        Level(3, cam => h = Health(cam));
        Host.Click(GameObject.Find("play"));
        Host.Step();
        h.lifecount = 20;
        Host.Step();
        // A life count of 20 has passed the 5, 10 and 17 thresholds, so 3 lives are lost.
        Assert.Equal(3, Lost(h));
        h.lifecount = 50;
        Host.Step();
        Assert.True(herohealth.lifeEnd);
        // Reaching 50 ends the hero's life, hides the controls and greys out all seven lives.
        Assert.False(h.buttons.activeSelf || h.joystick.activeSelf);
        Assert.Equal(7, Lost(h));
        Host.Run(2.9f);
        // The failed dialog opens only after a delay of between 2.9 and 3.2 seconds. Until then
        // the pause button is hidden too.
        Assert.False(dialogs.failed.activeSelf || h.pausebtn.activeSelf);
        Host.Run(0.3f);
        Assert.True(dialogs.failed.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Host.Run(10);
        // Ten more seconds must not show a second interstitial.
        Assert.Equal(1, Shown("ShowInterstitial"));
        Assert.Empty(Host.errors);
    }

    [Theory]
    [InlineData(5, 1)]
    [InlineData(10, 2)]
    [InlineData(17, 3)]
    [InlineData(25, 4)]
    [InlineData(32, 5)]
    [InlineData(38, 6)]
    [InlineData(50, 7)]
    public void HealthBarThresholds(float at, int lost)
    {
        herohealth h = null;
        Level(3, cam => h = Health(cam));
        Host.Step();
        // Just below a threshold, one fewer life is lost; for example, 16.9 loses 2 and 17 loses
        // 3, so each bound counts as reached.
        h.lifecount = at - 0.1f;
        Host.Step();
        Assert.Equal(lost - 1, Lost(h));
        // Only the top threshold ends the hero's life, so no value below 50 may set the flag.
        Assert.False(herohealth.lifeEnd);
        h.lifecount = at;
        Host.Step();
        Assert.Equal(lost, Lost(h));
    }

    [Fact]
    public void LevelIntro()
    {
        CamFollowScript follow = null;
        LevelStart intro = null;
        Level(3, cam =>
        {
            follow = Follow(cam);
            cam.AddComponent<ClimbJump>().stickmandummy1 = follow.climbdummy;
            cam.GetComponent<ClimbJump>().stickmandummy2 = follow.jumpdummy;
            intro = cam.AddComponent<LevelStart>();
            intro.levelStartTime = 3;
            intro.Md = dialogs.MD;
            intro.skipbtn = Make("skip");
            intro.fake = Make("fake hero");
            // The mission dialog starts hidden so the test can see the intro reveal it once
            // levelStartTime has passed.
            dialogs.MD.SetActive(false);
        });
        Host.Run(2.9f);
        Assert.True(intro.skipbtn.activeSelf && intro.fake.activeSelf);
        Assert.False(dialogs.MD.activeSelf);
        Host.Run(0.2f);
        Assert.False(intro.skipbtn.activeSelf || intro.fake.activeSelf);
        Assert.True(dialogs.MD.activeSelf);
        Assert.Same(dialogs.Player, follow.target);
        // Sent from the main camera, where CamFollowScript and ClimbJump sit. The later log check
        // confirms each message found a receiver.
        GameObject.FindWithTag("MainCamera").SendMessageUpwards("Lc");
        Assert.Same(follow.lcview, follow.target);
        GameObject.FindWithTag("MainCamera").SendMessageUpwards("Climbing");
        Assert.Same(follow.climbdummy, follow.target);
        Assert.True(follow.climbdummy.activeSelf);
        Host.Run(6.6f);
        // After the climb has run for 6.6 s, the camera has moved on to the jump dummy.
        Assert.Same(follow.jumpdummy, follow.target);
        Assert.DoesNotContain(Host.log, l => l.Contains("no receiver"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void MissionText()
    {
        TextMesh text = null;
        Load(3, () =>
        {
            GameObject m = Make("mission");
            m.AddComponent<AudioSource>();
            MessageText mt = m.AddComponent<MessageText>();
            mt.TM = text = Make("text", m.transform).AddComponent<TextMesh>();
            mt.typeWriterSound = new AudioClip("type");
        });
        // The text is typed out word by word with one sound each. 0.15 s shows the first word, and
        // seven sounds have played by 1.65 s.
        Host.Run(0.15f);
        Assert.Equal("Criminal", text.text);
        Assert.Equal(new[] { "mission:type" }, Host.sounds);
        Host.Run(1.5f);
        Assert.Equal("Members ", text.text);
        Assert.Equal(7, Host.sounds.Count);
        Assert.True(text.gameObject.activeSelf);
        Host.Run(1.3f);
        // The text hides itself by about 2.95 s after load.
        Assert.False(text.gameObject.activeSelf);
    }

    [Fact]
    public void CameraFlight()
    {
        CamFollowScript follow = null;
        Level(3, cam => follow = Follow(cam));
        Host.Run(100);
        // After 100 s the camera is near the middle of the 0 to 20 path and faces the target cell.
        Assert.InRange(follow.transform.position.x, 9.9f, 10.1f);
        Assert.True(Faces(follow.transform, follow.target));
        Host.Run(150);
        Assert.InRange(follow.transform.position.x, 4.9f, 5.1f);
        // After 150 more seconds x is near 5, and z stays on the path's -10.
        Assert.Equal(-10, follow.transform.position.z, 3);
    }
}
