/*
 * Scenario tests for the enemy, shooter, bullet, score and spawner scripts. Each test builds a
 * small scene with the HeroScenes helpers, often inside Load with a scene index and a setup
 * callback. It then advances the simulation with Host.Run and Host.Step and drives input through
 * Host.Press, Host.Click or the hero's button methods. The assertions check positions, animation
 * states, health, scores and the loaded level. Police, Shooter and Gun are shared builders, and
 * Private reads non-public fields so that internal totals can be checked.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemyTests : HeroScenes
{
    /// <summary>
    /// Builds an officer at (20,0,-20) that patrols toward a post at (20,0,-30) through
    /// CharterScript1. The CharterScript chase and the given fight behaviour are added disabled, so
    /// only the patrol and the alarm script start active. The unnumbered cast to Behaviour is what
    /// exposes enabled on the Component that AddComponent(Type) returns.
    /// </summary>
    static GameObject Police(Type alarm, Type fight)
    {
        GameObject p = Make("police", null, 20, 0, -20);
        p.AddComponent<Animation>().Play("walk2");
        p.AddComponent<CharterScript1>().waypoints = new[] { Make("post", null, 20, 0, -30).transform };
        p.AddComponent<CharterScript>().enabled = false;
        ((Behaviour)p.AddComponent(fight)).enabled = false;
        p.AddComponent(alarm);
        return p;
    }

    /// <summary>
    /// Loads scene index 5 with a tagged player, a health bar of ten pieces, level, restart and
    /// main buttons, and a StillEnemy at (0,0,z) whose farDist is 10. Both results come from locals
    /// that the Load callback assigns, so they are set only if that callback has run before Load
    /// returns.
    /// </summary>
    static StillEnemy Shooter(float z, out PlayerHealthScript health)
    {
        StillEnemy s = null;
        PlayerHealthScript h = null;
        Load(5, () =>
        {
            Camera cam = MainCamera();
            Make("player").tag = "Player";
            GameObject ui = Make("health");
            ui.AddComponent<AudioSource>();
            h = ui.AddComponent<PlayerHealthScript>();
            h.Cam = cam;
            h.playerhealth = Enumerable.Range(0, 10).Select(i => Make("piece").transform).ToArray();
            h.button_level = Clickable("level", -2);
            h.button_rest = Clickable("restart");
            h.button_main = Clickable("main", 2);
            // The mission-failed dialog starts hidden so the tests can see the health loss bring
            // it up.
            Fill(h).dia_missionFailed.SetActive(false);
            GameObject e = Make("shooter", null, 0, 0, z);
            e.AddComponent<Animation>();
            e.AddComponent<AudioSource>();
            s = e.AddComponent<StillEnemy>();
            s.Myself = e.transform;
            s.farDist = 10;
            s.animationPlay = "walk";
            s.enemyshootingSound = new AudioClip("shot");
            s.fireSpark = Make("spark", e.transform).transform;
        });
        health = h;
        return s;
    }

    static void Gun()
    {
        Load(1, () =>
        {
            EnemybulletShooter g = Make("gun").AddComponent<EnemybulletShooter>();
            g.spawner = Make("muzzle", g.transform, 0, 0, 1).transform;
            // The bullet template sits at y = -100, away from any target. It keeps its Bullet tag,
            // which is why ReturnFiresAtMostEveryHalfSecond subtracts one from the tagged count.
            GameObject b = Make("bullet", null, 0, -100, 0);
            b.tag = "Bullet";
            b.AddComponent<BoxCollider>();
            b.AddComponent<Rigidbody>();
            g.bullet = b.transform;
        });
    }

    static T Private<T>(object o, string field)
    {
        // A misspelt field name makes GetField return null, so the test fails with a
        // NullReferenceException rather than an assertion message.
        return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    /// <summary>
    /// Takes one enemy through its whole life. It chases for about three seconds into attack, then
    /// takes three hero blows, each given a Step to act. The first blow swaps material part 0 and
    /// leaves part 1 null; after the last, the enemy is destroyed, one kill is counted and a corpse
    /// clone exists.
    /// </summary>
    [Fact]
    public void NavMeshEnemy()
    {
        HeroController hc = Animated(8);
        GameObject e = Foe("Enemy", 0, 10, 1.5f);
        EnemyController ec = e.GetComponent<EnemyController>();
        ec.enabled = true;
        Host.Run(1);
        Assert.Equal("Run", e.GetComponent<Animator>().state);
        Host.Run(2);
        Assert.Equal("Attack", e.GetComponent<Animator>().state);
        // The chase stops with the enemy's z between 1.4 and 1.6.
        Assert.InRange(e.transform.position.z, 1.4f, 1.6f);
        hc.SendMessage("punchBtn");
        Host.Step();
        Assert.Same(ec.newmaterial, Part(e, 0));
        Assert.Null(Part(e, 1));
        hc.SendMessage("punchBtn2");
        Host.Step();
        hc.SendMessage("kickBtn");
        Host.Step();
        // A destroyed object equals null only through Unity's overloaded ==, so the test uses e ==
        // null rather than Assert.Null.
        Assert.True(e == null);
        Assert.Equal(1, HeroController.KilledEnemyCount);
        Assert.NotNull(GameObject.Find("corpse(Clone)"));
    }

    /// <summary>
    /// The two cases straddle a 15-unit chase range. At 14.5 the enemy runs and its z shrinks
    /// within two steps; at 15.5 it idles and stays put.
    /// </summary>
    [Theory]
    [InlineData(14.5f, "Run")]
    [InlineData(15.5f, "Idle")]
    public void NavMeshEnemyChasesOnlyWithin15(float z, string state)
    {
        Animated(8);
        GameObject e = Foe("Enemy", 0, z);
        e.GetComponent<EnemyController>().enabled = true;
        Host.Step(2);
        Assert.Equal(state, e.GetComponent<Animator>().state);
        Assert.Equal(state == "Run", e.transform.position.z < z);
    }

    /// <summary>
    /// With Enemy2 1.5 away on x, lifecount stays 0 until the hero punches. Two seconds later
    /// lifecount has passed 1, Enemy2 plays attack and attacking2.cellmate is set.
    /// </summary>
    [Fact]
    public void FightingBack()
    {
        heroattack a = Brawler(3);
        a.Enemy2.transform.position = new Vector3(1.5f, 0, 0);
        herohealth health = a.MainCamera.GetComponent<herohealth>();
        Host.Run(1);
        Assert.Equal(0, health.lifecount);
        a.punchButton();
        Host.Run(2);
        Assert.True(health.lifecount > 1);
        Assert.True(a.Enemy2.GetComponent<Animation>().IsPlaying("attack"));
        Assert.True(attacking2.cellmate);
    }

    /// <summary>
    /// Enemy2 stands 1.9 away and the other three within 1.5. One punch counts two hits in
    /// eneCounter1 plus eneCounter2, yet nobody hurts the hero. Once Enemy2 is moved to 1.5, one
    /// second costs about one unit of lifecount, while Enemy4 still does not attack.
    /// </summary>
    [Fact]
    public void OnlyAnEnabledEnemyThatWasHitFightsBack()
    {
        heroattack a = Brawler(3);
        a.Enemy1.transform.position = new Vector3(0, 0, 1.5f);
        a.Enemy2.transform.position = new Vector3(1.9f, 0, 0);
        a.Enemy4.transform.position = new Vector3(-1, 0, -1);
        a.Enemy10.transform.position = new Vector3(1, 0, -1);
        herohealth health = a.MainCamera.GetComponent<herohealth>();
        Host.Run(1);
        a.punchButton();
        Host.Run(2);
        Assert.Equal(2, heroattack.eneCounter1 + heroattack.eneCounter2);
        Assert.Equal(0, health.lifecount);
        Assert.False(attacking2.cellmate);
        a.Enemy2.transform.position = new Vector3(1.5f, 0, 0);
        Host.Run(1);
        Assert.InRange(health.lifecount, 0.9f, 1.1f);
        Assert.True(attacking2.cellmate);
        Assert.False(a.Enemy4.GetComponent<Animation>().IsPlaying("attack"));
    }

    /// <summary>
    /// Three punches 1.2 s apart kill Enemy2. After that, lifecount stays unchanged for two seconds
    /// while the death clip plays.
    /// </summary>
    [Fact]
    public void AKilledEnemyStopsFighting()
    {
        heroattack a = Brawler(3);
        a.Enemy2.transform.position = new Vector3(1.5f, 0, 0);
        herohealth health = a.MainCamera.GetComponent<herohealth>();
        Host.Step();
        for (int i = 0; i < 3; i++)
        {
            a.punchButton();
            Host.Run(1.2f);
        }
        Assert.True(heroattack.enemykilled2);
        float life = health.lifecount;
        Host.Run(2);
        Assert.Equal(life, health.lifecount);
        Assert.True(a.Enemy2.GetComponent<Animation>().IsPlaying("death"));
    }

    /// <summary>
    /// After a punch, Enemy2 is moved to x = 10 and its CharterScript chase is switched on, and it
    /// runs within one step. Once the hero object is deactivated, Enemy2 holds its position for a
    /// second without logging any error.
    /// </summary>
    [Fact]
    public void AChaserRunsToTheHeroAndWaitsWhileItIsHidden()
    {
        heroattack a = Brawler(3);
        a.Enemy2.transform.position = new Vector3(1.5f, 0, 0);
        Host.Step();
        a.punchButton();
        Host.Run(1.2f);
        a.Enemy2.transform.position = new Vector3(10, 0, 0);
        a.Enemy2.GetComponent<CharterScript>().enabled = true;
        Host.Step();
        Assert.True(a.Enemy2.GetComponent<Animation>().IsPlaying("run"));
        a.gameObject.SetActive(false);
        Vector3 at = a.Enemy2.transform.position;
        Host.Run(1);
        Assert.Equal(at, a.Enemy2.transform.position);
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Two officers patrol until the hero punches Enemy2; only the first is wired to the red light.
    /// Within 1.5 s both have stopped patrolling and run with their chase and fight scripts on and
    /// their alarm scripts off, and the light is on.
    /// </summary>
    [Fact]
    public void PoliceAlarm()
    {
        heroattack a = Brawler(3);
        a.Enemy2.transform.position = new Vector3(1.5f, 0, 0);
        GameObject light = Make("red light");
        light.SetActive(false);
        GameObject p1 = Police(typeof(PoliceMan1), typeof(attacking));
        p1.GetComponent<PoliceMan1>().redlite = light;
        GameObject p2 = Police(typeof(PoliceMan2), typeof(attacking3));
        Host.Run(0.5f);
        Assert.True(p1.GetComponent<CharterScript1>().enabled && p2.GetComponent<Animation>().IsPlaying("walk2"));
        a.punchButton();
        Host.Run(1.5f);
        foreach (GameObject p in new[] { p1, p2 })
        {
            Assert.False(p.GetComponent<CharterScript1>().enabled);
            Assert.True(p.GetComponent<CharterScript>().enabled);
            Assert.True(p.GetComponent<Animation>().IsPlaying("run"));
        }
        Assert.True(p1.GetComponent<attacking>().enabled && p2.GetComponent<attacking3>().enabled);
        Assert.False(p1.GetComponent<PoliceMan1>().enabled || p2.GetComponent<PoliceMan2>().enabled);
        Assert.True(light.activeSelf);
    }

    /// <summary>
    /// The player tag goes on an object made inside Load, and four chasers surround it. m1 is eight
    /// units out facing sideways, m2 at x = -5 with a 2 to 6 range, c four units behind facing
    /// away, and w patrols two waypoints.
    /// </summary>
    [Fact]
    public void Chasers()
    {
        Load(1, () => Make("player").tag = "Player");
        GameObject m1 = Make("m1", null, 0, 0, 8);
        m1.transform.rotation = Quaternion.Euler(0, 90, 0);
        m1.AddComponent<EnemyMovement>();
        EnemyMovement2 m2 = Make("m2", null, -5, 0, 0).AddComponent<EnemyMovement2>();
        m2.minRange = 2;
        m2.maxRange = 6;
        GameObject c = Make("c", null, 0, 0, -4);
        c.transform.rotation = Quaternion.Euler(0, 180, 0);
        c.AddComponent<CharterScript>();
        GameObject w = Make("w", null, 8, 0, 0);
        w.AddComponent<CharterScript1>().waypoints = new[] { Make("a", null, 10, 0, 0).transform, Make("b", null, 10, 0, 2).transform };
        Host.Run(2);
        Vector3 p = m1.transform.position;
        // The test takes the player to be at the origin: m1 has come within 6 units and its
        // forward points back toward the origin, with a dot product above 0.9.
        Assert.True(p.magnitude < 6 && Vector3.Dot(m1.transform.forward, -p.normalized) > 0.9f);
        Action<float, float, GameObject> near = (x, z, g) => Assert.True(Vector3.Distance(new Vector3(x, 0, z), g.transform.position) < 0.05f, g.name);
        // m2 stops at x = -3, and c stops at z = -1, turned to face +z toward the origin.
        near(-3, 0, m2.gameObject);
        near(0, -1, c);
        Assert.True(Vector3.Dot(c.transform.forward, Vector3.forward) > 0.99f);
        // w stands on waypoint b after two seconds and on a one second later.
        near(10, 2, w);
        Host.Run(1);
        near(10, 0, w);
    }

    /// <summary>
    /// Each chaser starts just outside the distances at which its kind moved in Chasers. The
    /// EnemyMovement is at 12 (m1 moved from 8), and the EnemyMovement2s are at 7, beyond maxRange
    /// 6, and at 1, inside minRange 2. The CharterScript is at 0.8 (c moved from 4), and none of
    /// them moves in one second.
    /// </summary>
    [Fact]
    public void ChasersHoldStillOutsideTheirRanges()
    {
        Load(1, () => Make("player").tag = "Player");
        GameObject[] still = { Make("far", null, 0, 0, 12), Make("beyond", null, 7, 0, 0), Make("inside", null, -1, 0, 0), Make("close", null, 0, 0, -0.8f) };
        still[0].AddComponent<EnemyMovement>();
        foreach (int i in new[] { 1, 2 })
        {
            EnemyMovement2 m = still[i].AddComponent<EnemyMovement2>();
            m.minRange = 2;
            m.maxRange = 6;
        }
        still[3].AddComponent<CharterScript>();
        Vector3[] at = still.Select(g => g.transform.position).ToArray();
        Host.Run(1);
        Assert.Equal(at, still.Select(g => g.transform.position));
    }

    /// <summary>
    /// The shooter starts at z = 11, one unit beyond farDist 10. After one second it has walked to
    /// about 10.1, and after another it fires with sound and spark. 31 more seconds strip all ten
    /// health pieces, which at one piece per three seconds takes 30 s.
    /// </summary>
    [Fact]
    public void ShooterEnemy()
    {
        StillEnemy s = Shooter(11, out PlayerHealthScript h);
        Empty(2);
        Host.Run(1);
        Assert.InRange(s.transform.position.z, 10.05f, 10.15f);
        Assert.True(s.GetComponent<Animation>().IsPlaying("walk"));
        Host.Run(1);
        Assert.True(s.GetComponent<Animation>().IsPlaying("Fire_standing"));
        Assert.Contains("shooter:shot", Host.sounds);
        Assert.True(s.fireSpark.gameObject.activeSelf);
        Host.Run(31);
        Assert.All(h.playerhealth, t => Assert.False(t.gameObject.activeSelf));
        Assert.True(h.dia_missionFailed.activeSelf);
        // Clicking the level button loads scene 2 at the next step.
        Host.Click(h.button_level);
        Host.Step();
        Assert.Equal(2, Application.loadedLevel);
    }

    /// <summary>
    /// Before the player moves, four seconds of firing cost nothing. With the player at z = 0.5,
    /// the first piece goes between 2.9 s and 3.1 s. After the player moves to z = -30, one more
    /// piece is lost within 3.1 s and none in the next 3.1 s.
    /// </summary>
    [Fact]
    public void ShooterHurtsEveryThreeSecondsOnlyInsideFarDist()
    {
        StillEnemy s = Shooter(10, out PlayerHealthScript h);
        Func<int> lost = () => h.playerhealth.Count(t => !t.gameObject.activeSelf);
        Host.Run(4);
        Assert.Equal(0, lost());
        Assert.True(s.GetComponent<Animation>().IsPlaying("Fire_standing"));
        Transform player = GameObject.FindWithTag("Player").transform;
        player.position = new Vector3(0, 0, 0.5f);
        Host.Run(2.9f);
        Assert.Equal(0, lost());
        Host.Run(0.2f);
        Assert.Equal(1, lost());
        player.position = new Vector3(0, 0, -30);
        Host.Run(3.1f);
        Assert.Equal(2, lost());
        Host.Run(3.1f);
        Assert.Equal(2, lost());
    }

    /// <summary>
    /// Once the health runs out, restart reloads scene 5 and main loads scene 0. Either way, the
    /// old scene's health script is destroyed, so h compares equal to null.
    /// </summary>
    [Theory]
    [InlineData("restart", 5)]
    [InlineData("main", 0)]
    public void FailedDialogButtons(string button, int scene)
    {
        Shooter(1, out PlayerHealthScript h);
        Empty(0);
        Host.Run(31);
        Host.Click(GameObject.Find(button));
        Host.Step();
        Assert.True(h == null);
        Assert.Equal(scene, Application.loadedLevel);
    }

    /// <summary>
    /// The first 0.6 s passes the half-second wait, so the Return press clones the bullet with
    /// velocity 100 along z toward the 2 by 2 by 4 target at z = 20. The target survives the first
    /// 0.5 s and is destroyed within the next 0.6 s.
    /// </summary>
    [Fact]
    public void Bullets()
    {
        Gun();
        GameObject target = Make("target", null, 0, 0, 20);
        target.AddComponent<BoxCollider>().size = new Vector3(2, 2, 4);
        target.AddComponent<CollisionDetection>();
        Host.Run(0.6f);
        Host.Press(KeyCode.Return);
        Host.Step();
        Assert.Equal(new Vector3(0, 0, 100), GameObject.Find("bullet(Clone)").GetComponent<Rigidbody>().velocity);
        Host.Run(0.5f);
        Assert.True(target != null);
        Host.Run(0.6f);
        Assert.True(target == null);
    }

    /// <summary>
    /// Presses come about 0.3 s apart. The tagged count minus the template reads 0, 1, 1, 2,
    /// because the first press falls inside the first half second and the third only about 0.3 s
    /// after a shot.
    /// </summary>
    [Fact]
    public void ReturnFiresAtMostEveryHalfSecond()
    {
        Gun();
        foreach (int shots in new[] { 0, 1, 1, 2 })
        {
            Host.Run(0.3f);
            Host.Press(KeyCode.Return);
            Host.Step();
            Assert.Equal(shots, GameObject.FindGameObjectsWithTag("Bullet").Length - 1);
        }
    }

    /// <summary>
    /// Increases of 10 and 20 show "30" and store Score = 30 in PlayerPrefs; Level3 sets
    /// targetscore to 2000, and one headshot scores 300. The popup then rises from y = 10, is shown
    /// at one second and hidden by 2.1 s, ending near y = 15.251.
    /// </summary>
    [Fact]
    public void Score()
    {
        BulletHit b = null;
        ScoreCalculator s = null;
        Load(1, () =>
        {
            b = Make("score").AddComponent<BulletHit>();
            b.scoreCal = Make("text").AddComponent<TextMesh>();
            b.levelSelect = BulletHit.LevelSelect.Level3;
            s = Make("calc").AddComponent<ScoreCalculator>();
            s.HeadShotScore = Make("popup", null, 0, 10, 0);
            s.HeadShotScore.SetActive(false);
        });
        Host.Step();
        b.ScoreIncrease(10);
        b.ScoreIncrease(20);
        Assert.Equal("30", b.scoreCal.text);
        Assert.Equal(30, PlayerPrefs.GetInt("Score"));
        Assert.Equal(2000, Private<int>(b, "targetscore"));
        s.ScoreCalculateHeadShot();
        Assert.Equal(300, Private<int>(s, "Score"));
        Host.Run(1);
        Assert.True(s.HeadShotScore.activeSelf);
        Assert.InRange(s.HeadShotScore.transform.localPosition.y, 10.1f, 15.2f);
        Host.Run(1.1f);
        Assert.False(s.HeadShotScore.activeSelf);
        // The third argument rounds both values to three decimals before they are compared.
        Assert.Equal(15.25125f, s.HeadShotScore.transform.localPosition.y, 3);
    }

    /// <summary>
    /// A second headshot 1.5 s in brings the total to 600 and resets the popup to y = 10. The popup
    /// is still up 1.5 s later, after the first one would have ended, and is gone 0.6 s after that.
    /// </summary>
    [Fact]
    public void EachHeadshotAddsThreeHundredAndRestartsThePopup()
    {
        ScoreCalculator s = null;
        Load(1, () =>
        {
            s = Make("calc").AddComponent<ScoreCalculator>();
            s.HeadShotScore = Make("popup", null, 0, 10, 0);
        });
        Host.Step();
        s.ScoreCalculateHeadShot();
        Host.Run(1.5f);
        s.ScoreCalculateHeadShot();
        Assert.Equal(600, Private<int>(s, "Score"));
        Assert.Equal(10, s.HeadShotScore.transform.localPosition.y);
        Host.Run(1.5f);
        Assert.True(s.HeadShotScore.activeSelf);
        Host.Run(0.6f);
        Assert.False(s.HeadShotScore.activeSelf);
    }

    /// <summary>
    /// Both spawners are added disabled and the guard template is inactive. Six seconds pass with
    /// no tagged enemy, and 5.1 s after the play button is clicked there are two, with no errors
    /// logged.
    /// </summary>
    [Fact]
    public void Spawners()
    {
        Load(3, () =>
        {
            Camera cam = MainCamera();
            GameObject c = cam.gameObject;
            GameDialogs d = Fill(c.AddComponent<GameDialogs>());
            d.Cam = cam;
            d.tmcash = Make("cash").AddComponent<TextMesh>();
            d.Player.tag = "Player";
            GameObject m = Make("map image", d.map.transform);
            m.AddComponent<Image>();
            m.AddComponent<MapCanvasController>().enabled = false;
            GameObject f = Make("frame", m.transform);
            f.AddComponent<Image>();
            Make("border", f.transform);
            Make("arrow", f.transform).AddComponent<Image>();
            Make("compass", m.transform).AddComponent<Image>();
            TimeController t = c.AddComponent<TimeController>();
            t.enabled = false;
            t.cam = cam;
            t.timeTM = Make("time").AddComponent<TextMesh>();
            t.eneCounter = Make("count").AddComponent<TextMesh>();
            GameObject guard = Make("guard");
            guard.tag = "Enemy";
            // An inactive object is not returned by FindGameObjectsWithTag, so the tagged template
            // does not count toward the enemy totals.
            guard.SetActive(false);
            foreach (EnemySpawnerBase s in new EnemySpawnerBase[] { c.AddComponent<EnemySpawner>(), c.AddComponent<EnemySpawner2>() })
            {
                s.enabled = false;
                s.enemy = guard;
                s.spawnPoints = new[] { Make("door", null, 10, 0, 10).transform };
            }
            Clickable("play");
        });
        Host.Run(6);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
        Host.Click(GameObject.Find("play"));
        Host.Step();
        Host.Run(5.1f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// With interval 1 and maxEnemies 3, 5.1 s yield only three clones, placed at points a, b, a in
    /// turn, so their x values read 5, -5, 5.
    /// </summary>
    [Fact]
    public void SpawnersTakeTheirPointsInTurnUpToTheirMax()
    {
        Load(1, () =>
        {
            EnemySpawner s = Make("spawner").AddComponent<EnemySpawner>();
            s.enemy = Make("guard");
            s.enemy.tag = "Enemy";
            s.enemy.SetActive(false);
            s.interval = 1;
            s.maxEnemies = 3;
            s.spawnPoints = new[] { Make("a", null, 5, 0, 0).transform, Make("b", null, -5, 0, 0).transform };
        });
        Host.Run(5.1f);
        Assert.Equal(new[] { 5f, -5f, 5f }, GameObject.FindGameObjectsWithTag("Enemy").Select(g => g.transform.position.x));
    }
}
