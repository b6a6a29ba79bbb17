// The host's part, done once: launch as the game's first scene would, build the main menu, the
// level select that Play leads to and the first level up to its intro and play button, click
// through them and print what happens.
using System;
using UnityEngine;

static class Program
{
    /// <summary>
    /// The parent is set with worldPositionStays false and then the local position, so x, y and z
    /// are offsets from the parent, or world coordinates when there is no parent.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Host.Click(GameObject) reads the object's Collider, so anything clicked that way needs the
    /// BoxCollider. A z of 5 puts the button in front of a camera left at the origin.
    /// </summary>
    static GameObject Button(string name, float x, float y)
    {
        GameObject b = Make(name, null, x, y, 5);
        b.AddComponent<BoxCollider>();
        b.AddComponent<SpriteRenderer>();
        return b;
    }

    /// <summary>
    /// The MainCamera tag lets lookups by that tag find the camera, such as the one in
    /// AttackingEnemy and Camera.main, which Host.Click uses when given no camera. Each scene
    /// builder makes its own camera, because a scene load clears the world.
    /// </summary>
    static Camera MainCamera()
    {
        GameObject cam = Make("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<AudioSource>();
        return cam.AddComponent<Camera>();
    }

    /// <summary>
    /// Builders run while World.loading is set, so Awake waits until LoadScene has finished the
    /// builder. By then the button fields below are already assigned.
    /// </summary>
    static void MainMenu()
    {
        MainMenuButtonScript menu = MainCamera().gameObject.AddComponent<MainMenuButtonScript>();
        menu.playButton = Button("play", 0, 0);
        menu.moreButton = Button("more", 0, -2);
        menu.exitButton = Button("exit", 0, -4);
    }

    static void LevelSelect()
    {
        MainCamera();
        LevelSelection1 select = new GameObject("LevelSelect").AddComponent<LevelSelection1>();
        select.gameObject.AddComponent<AudioSource>();
        select.loading = Make("loading");
        select.loading.SetActive(false);
        select.backBtn = Make("back");
        // There are twenty level buttons, each with a disabled Button, an Image and a child named
        // lock. None has a collider, so Main calls button0 directly instead of clicking.
        select.levels = new GameObject[20];
        for (int i = 0; i < 20; i++)
        {
            select.levels[i] = Make("button" + i);
            select.levels[i].AddComponent<UnityEngine.UI.Button>().enabled = false;
            select.levels[i].AddComponent<UnityEngine.UI.Image>();
            Make("lock", select.levels[i].transform);
        }
    }

    static void FirstLevel()
    {
        Camera cam = MainCamera();
        GameObject camera = cam.gameObject;
        GameDialogs dialogs = camera.AddComponent<GameDialogs>();
        dialogs.Cam = cam;
        dialogs.tmcash = Make("cash").AddComponent<TextMesh>();
        // Each name must be a public field of GameDialogs. Otherwise GetField returns null,
        // SetValue throws a NullReferenceException, and the exception leaves the scene load
        // unfinished.
        foreach (string d in new[] { "success", "failed", "timesup", "gameover", "paused", "allBG", "loading" })
            typeof(GameDialogs).GetField(d).SetValue(dialogs, Make(d));
        Transform controllers = Make("controllers").transform;
        dialogs.pause = Make("pause", controllers);
        dialogs.joyStick = Make("joystick", controllers);
        dialogs.Btns = Make("buttons", controllers);
        dialogs.health = Make("health");
        dialogs.Player = Make("Player");
        dialogs.Player.tag = "Player";
        dialogs.MD = Make("mission dialog");
        dialogs.map = Make("map");
        GameObject mapImage = Make("map image", dialogs.map.transform);
        mapImage.AddComponent<UnityEngine.UI.Image>().enabled = false;
        mapImage.AddComponent<MapCanvasController>().enabled = false;
        mapImage.GetComponent<MapCanvasController>().icon = Make("icon");
        GameObject frame = Make("frame", mapImage.transform);
        frame.AddComponent<UnityEngine.UI.Image>().enabled = false;
        Make("border", frame.transform);
        Make("arrow", frame.transform).AddComponent<UnityEngine.UI.Image>().enabled = false;
        Make("compass", mapImage.transform).AddComponent<UnityEngine.UI.Image>().enabled = false;
        // Wake skips objects that are not active in the hierarchy, so scripts on these get no
        // Awake when the scene loads.
        foreach (GameObject g in new[] { dialogs.Player, dialogs.health, dialogs.pause, dialogs.joyStick, dialogs.Btns, dialogs.MD })
            g.SetActive(false);

        TimeController clock = camera.AddComponent<TimeController>();
        clock.enabled = false;
        clock.cam = cam;
        clock.maincamera = camera;
        clock.timeTM = Make("time").AddComponent<TextMesh>();
        clock.eneCounter = Make("enemies").AddComponent<TextMesh>();
        clock.buttonPaused = dialogs.pause;
        EnemySpawner spawner = camera.AddComponent<EnemySpawner>();
        EnemySpawner2 spawner2 = camera.AddComponent<EnemySpawner2>();
        // Both spawners share one inactive template and one spawn point. While they are disabled
        // their Update is never broadcast, and EnemySpawnerBase switches on each copy it makes.
        spawner.enabled = spawner2.enabled = false;
        spawner.enemy = spawner2.enemy = Make("guard");
        spawner.enemy.tag = "Enemy";
        spawner.enemy.SetActive(false);
        spawner.spawnPoints = spawner2.spawnPoints = new[] { Make("door", null, 10, 0, 10).transform };

        CamFollowScript follow = camera.AddComponent<CamFollowScript>();
        follow.hero = dialogs.Player;
        follow.target = Make("cell", null, 0, 0, 20);
        // The path is named camFollow and has two nodes: the origin and a point three units along
        // z.
        iTweenPath path = Make("path").AddComponent<iTweenPath>();
        path.pathName = "camFollow";
        path.nodes.Add(new Vector3(0, 0, 0));
        path.nodes.Add(new Vector3(0, 0, 3));

        LevelStart intro = camera.AddComponent<LevelStart>();
        intro.levelStartTime = 3;
        intro.Md = dialogs.MD;
        intro.skipbtn = Make("skip");
        intro.fake = Make("fake hero");
        // This is the only play button in this scene, placed under the inactive mission dialog.
        // When Main looks it up by name, the menu's play button is already gone with the cleared
        // world.
        GameObject play = Button("play", 0, 0);
        play.transform.SetParent(dialogs.MD.transform, false);
    }

    static void Main()
    {
        // Reset also deletes the PlayerPrefs file, so every run starts with no saved values. The
        // platform is set before any script can read it.
        Host.Reset();
        Host.SetPlatform(RuntimePlatform.Android);
        Host.echo = true;
        // Only build indexes 0, 2 and 3 are registered. Loading any other index logs an error and
        // leaves the current scene in place.
        Host.AddScene(0, "menu", MainMenu);
        Host.AddScene(2, "levelselect", LevelSelect);
        Host.AddScene(3, "level1", FirstLevel);

        Console.WriteLine("== launch");
        UserPrefs.sharedInstance();
        AdNetwork.loadAdNetwork();
        Console.WriteLine("ad_flag " + PlayerPrefs.GetInt("ad_flag") + ", rateus " + PlayerPrefs.GetInt("rateus"));

        Console.WriteLine("== main menu");
        Host.LoadScene(0);
        // LoadScene runs the builder and Awake at once, but Start waits for this first Step.
        Host.Step();
        Console.WriteLine("ads asked for: " + string.Join(", ", Host.adCalls));
        // A click is only queued and takes effect in the next frame, which is why each click is
        // followed by a Step.
        Host.Click(GameObject.Find("more"));
        Host.Step();
        Console.WriteLine("opened: " + string.Join(", ", Host.openedUrls));
        Host.Click(GameObject.Find("play"));
        Host.Step();
        Console.WriteLine("play button colour " + GameObject.Find("play").GetComponent<SpriteRenderer>().color);
        // Run(0.6f) is 36 frames of 1/60 s. A load requested during any of them happens at the end
        // of that frame.
        Host.Run(0.6f);
        Console.WriteLine("loaded scene " + Application.loadedLevel + " (" + Application.loadedLevelName + ")");

        Console.WriteLine("== level select");
        Host.Step();
        Console.WriteLine("level 1 button enabled: " + GameObject.Find("button0").GetComponent<UnityEngine.UI.Button>().enabled
            + ", level 2 button enabled: " + GameObject.Find("button1").GetComponent<UnityEngine.UI.Button>().enabled);
        ((LevelSelection1)UnityEngine.Object.FindObjectOfType(typeof(LevelSelection1))).button0();
        // If button0 queued a load, this frame's end applies it.
        Host.Step();
        Console.WriteLine("loaded scene " + Application.loadedLevel + " (" + Application.loadedLevelName + ")");

        Console.WriteLine("== first level");
        // This is about 186 frames, just past the levelStartTime of 3 seconds.
        Host.Run(3.1f);
        Console.WriteLine("skip shown: " + (GameObject.Find("skip") != null) + ", mission dialog shown: " + GameObject.Find("mission dialog").activeSelf
            + ", camera looks at: " + GameObject.Find("Main Camera").GetComponent<CamFollowScript>().target.name);
        Host.Click(GameObject.Find("play"));
        // The click is read in the first frame; the second runs whatever that frame started.
        Host.Step(2);
        Console.WriteLine("player active: " + GameObject.FindWithTag("Player").activeSelf + ", clock: " + GameObject.Find("time").GetComponent<TextMesh>().text);
        // Host.errors holds the exceptions caught from script calls during the run.
        Console.WriteLine(Host.errors.Count == 0 ? "no errors" : Host.errors.Count + " errors");
    }
}
