/*
 * Drives heroattack and HeroController on levels built by HeroScenes, calling their handlers
 * directly or through SendMessage and advancing time with Host.Step and Host.Run before checking
 * kill counters, part materials, tags, dialogs and which objects are active. Many tests are
 * theories over level numbers, showing that the same action takes effect in some scenes and not in
 * others. Several end by asserting Host.errors is empty.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class HeroTests : HeroScenes
{
    [Fact]
    public void BrawlerHero()
    {
        heroattack a = Brawler(3);
        // 1.5 units ahead of the hero, which faces +z, puts Enemy1 within reach.
        a.Enemy1.transform.position = new Vector3(0, 0, 1.5f);
        Host.Step();
        a.punchButton();
        Host.Step();
        // The attack buttons hide while a blow plays and return within 1.2 s.
        Assert.False(a.punchBtn.activeSelf || a.kickbtn.activeSelf);
        Host.Run(1.2f);
        Assert.True(a.punchBtn.activeSelf && a.kickbtn.activeSelf);
        // The first hit paints part 0, and the third paints part 2 below, so each hit marks the
        // next part.
        Assert.Same(a.theNewMaterial, a.Enemy1.transform.GetChild(0).GetComponent<Renderer>().material);
        a.kickButton();
        Host.Run(1.2f);
        a.punchButton();
        Host.Run(1.2f);
        // Punch, kick, punch: three hits kill Enemy1, giving EnemyCount 1 and kill text "1".
        Assert.Equal(1, heroattack.EnemyCount);
        Assert.Equal("1", a.target.text);
        Assert.True(a.Enemy1.GetComponent<Animation>().IsPlaying("death"));
        Assert.Same(a.theNewMaterial, a.Enemy1.transform.GetChild(2).GetComponent<Renderer>().material);
        Host.Run(3.5f);
        // Unity's overloaded == reports the destroyed enemy as null.
        Assert.True(a.Enemy1 == null);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void AThirdHitKillsAndCountsOnce()
    {
        heroattack a = Brawler(3);
        a.Enemy1.transform.position = new Vector3(0, 0, 1.5f);
        a.Enemy2.transform.position = new Vector3(1.5f, 0, 0);
        // Enemy3 at 2.6 units is out of reach, while Enemy1 and Enemy2 at 1.5 are both in it.
        a.Enemy3.transform.position = new Vector3(-2.6f, 0, 0);
        Host.Step();
        a.kickButton();
        Host.Run(1.2f);
        a.punchButton();
        Host.Run(1.2f);
        // Each blow counts on every enemy in reach: two blows leave counters 2, 2, 0.
        Assert.Equal(new[] { 2, 2, 0 }, new[] { heroattack.eneCounter1, heroattack.eneCounter2, heroattack.eneCounter3 });
        Assert.Same(a.theNewMaterial, a.Enemy2.transform.GetChild(1).GetComponent<Renderer>().material);
        // Part 2 stays unpainted until the third hit.
        Assert.Null(a.Enemy2.transform.GetChild(2).GetComponent<Renderer>().material);
        Assert.Equal(0, heroattack.EnemyCount);
        a.punchButton();
        Host.Run(1.2f);
        a.punchButton();
        Host.Run(1.2f);
        // The third blow kills both. The fourth blow finds no live enemy in reach and must not
        // raise the count past 2.
        Assert.Equal(2, heroattack.EnemyCount);
        Assert.Equal("2", a.target.text);
    }

    [Theory]
    [InlineData("stickButton", "Door", 2, 0)]
    [InlineData("HammerButton", "Wall", 2, 0)]
    [InlineData("KeyButton", "DoorKey", 1, 0)]
    [InlineData("stickButton", "Door", 2, 3)]
    [InlineData("HammerButton", "Wall", 2, 3)]
    [InlineData("KeyButton", "DoorKey", 1, 3)]
    public void ToolsCountOnlyHitsThatLandOnTheirTarget(string button, string tag, int hits, float stepAside)
    {
        heroattack a = Brawler(5);
        GameObject target = Make(tag, null, 0, 0, 1.5f);
        target.tag = tag;
        target.AddComponent<BoxCollider>();
        for (int i = 0; i < 3; i++) Make("piece", target.transform);
        target.SetActive(false);
        // Calls the tool handler by name and waits 3 s for its animation.
        Action swing = () => { typeof(heroattack).GetMethod(button).Invoke(a, null); Host.Run(3); };
        Host.Step();
        // This swing happens while the target is inactive, so it must not count; the loop then
        // lands hits − 1 blows and the final blow makes hits.
        swing();
        target.SetActive(true);
        Host.Step();
        for (int i = 1; i < hits; i++) swing();
        // Before the last landing blow the target is still unmoved and facing +z.
        Assert.True(target.transform.position.z == 1.5f && target.transform.forward == Vector3.forward);
        // The last blow lands; the hero may step aside before its effect does.
        typeof(heroattack).GetMethod(button).Invoke(a, null);
        Host.Run(0.1f);
        // With stepAside 3 the hero moves far from the target 0.1 s into the blow; the effect must
        // still follow.
        a.transform.position += new Vector3(stepAside, 0, 0);
        Host.Run(3);
        Assert.True(target.transform.position.z > 1.5f || target.transform.forward != Vector3.forward);
        Assert.True(a.stickbtn.activeSelf || a.hammerbtn.activeSelf || a.keybtn.activeSelf);
        Assert.Empty(Host.errors);
    }

    [Theory]
    [InlineData(4, "Rod", true, false)]
    [InlineData(6, "Rod", false, false)]
    [InlineData(5, "Hammer", true, false)]
    [InlineData(4, "Hammer", false, false)]
    [InlineData(3, "Rod", true, true)]
    [InlineData(4, "cash", true, true)]
    [InlineData(13, "Key", true, true)]
    public void PickupsByNameOnlyInTheirScenes(int level, string name, bool picked, bool completes)
    {
        heroattack a = Brawler(level);
        // The item lies 2 units behind the hero; the move brings the hero to 0.8 units from it.
        GameObject item = Make(name, null, 0, 0, -2);
        item.AddComponent<BoxCollider>();
        Host.Step();
        a.GetComponent<CharacterController>().Move(new Vector3(0, 0, -1.2f));
        Host.Run(2.2f);
        Assert.Equal(picked, !item.activeSelf);
        Assert.Equal(picked && !completes, a.stickbtn.activeSelf || a.hammerbtn.activeSelf || a.keybtn.activeSelf);
        // A completing pickup shows cam4 and hides the punch button and the radar.
        Assert.Equal(completes, a.cam4.activeSelf && !a.punchBtn.activeSelf && !a.GetComponent<RadarSystem>().enabled);
        Assert.Equal(completes, a.MainCamera.GetComponent<GameDialogs>().success.activeSelf);
        // myCash reads 500 only when the pickup completes the level.
        Assert.Equal(completes ? 500 : 0, PlayerPrefs.GetInt("myCash"));
    }

    [Fact]
    public void AnimatedHero()
    {
        HeroController hc = Animated(5);
        for (int i = 0; i < 3; i++)
        {
            // Three one-life foes share the same spot 1.5 ahead, so a single punch kills all of
            // them.
            EnemyController ec = Foe("Enemy", 0, 1.5f).GetComponent<EnemyController>();
            ec.enemylifecount = 1;
            ec.enabled = true;
        }
        GameObject rod = Make("Rod", null, 0, 0, -2);
        rod.tag = "Rod";
        rod.AddComponent<BoxCollider>();
        rod.SetActive(false);
        // The rod starts hidden behind the hero and is only revealed after the kills.
        hc.rod = rod;
        Host.Step();
        hc.SendMessage("punchBtn");
        Host.Step(2);
        Assert.Equal("3", hc.KilledEnemies.text);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
        Assert.True(rod.activeSelf && hc.notes.activeSelf);
        hc.GetComponent<CharacterController>().Move(new Vector3(0, 0, -1.2f));
        Host.Step();
        Assert.True(rod == null);
        // Picking up the rod destroys it and shows tool button 4.
        Assert.True(hc.btns.transform.GetChild(4).gameObject.activeSelf);
        Assert.Empty(Host.errors);
    }

    [Theory]
    [InlineData(4, 2f)]
    [InlineData(15, 1.5f)]
    [InlineData(22, 1.5f)]
    public void DamageOnlyFromAttackersWithinStoppingDistance(int level, float perSecond)
    {
        HeroController hc = Animated(level);
        herohealth health = Camera.main.GetComponent<herohealth>();
        // Foes 0 and 3 attack within the default 1.6 stopping distance. Foe 1 attacks from 3 units
        // away, and foe 2 is close but not attacking.
        GameObject[] foes = { Foe("Enemy", 0, 1), Foe("Enemy", 3, 0), Foe("Enemy", 0, -1), Foe("PoliceMan", -1, 0) };
        foreach (int i in new[] { 0, 1, 3 }) foes[i].GetComponent<Animator>().Play("Attack");
        Host.Run(1);
        // After 1 s, lifecount has risen by about the level's rate, e.g. 2 at level 4, which shows
        // foe 1 at 3 units adds nothing.
        Assert.InRange(health.lifecount, perSecond - 0.1f, perSecond + 0.1f);
        Assert.NotEqual("playerdead", hc.tag);
        // About 50 more points of damage kill the hero, e.g. 25 s at level 4.
        Host.Run(50 / perSecond);
        Assert.Equal("playerdead", hc.tag);
        Assert.False(hc.GetComponent<CharacterController>().enabled);
        // Once the hero is dead, the attackers drop back to Idle.
        Assert.Equal("Idle", foes[0].GetComponent<Animator>().state);
    }

    [Theory]
    [InlineData("punchBtn", "rightpunch")]
    [InlineData("punchBtn2", "leftpunch")]
    [InlineData("kickBtn", "rightkick")]
    [InlineData("kickBtn2", "leftkick")]
    [InlineData("Rod", "rodused")]
    [InlineData("WallBreak", "hammerused")]
    [InlineData("Key", "keyused")]
    public void EachHandlerSwitchesToItsOwnHitCollider(string handler, string collider)
    {
        HeroController hc = Animated(7);
        Host.Step();
        hc.SendMessage(handler);
        // Exactly one hit collider is on after the handler: the one named for it.
        Assert.Equal(new[] { collider }, HitsOn(hc));
        Assert.True(hc.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Action"));
    }

    [Theory]
    [InlineData(4, true)]
    [InlineData(8, false)]
    public void RodCutsDoorsOnlyInItsLevels(int level, bool cuts)
    {
        HeroController hc = Animated(level);
        // The far-off cop only gets its EnemyController enabled when the door is cut.
        GameObject cop = Foe("PoliceMan", 20, 20);
        GameObject door = Make("door", null, 0, 0, 1.5f);
        door.tag = "Door";
        door.AddComponent<BoxCollider>().isTrigger = true;
        door.AddComponent<Rigidbody>().isKinematic = true;
        Host.Step();
        hc.SendMessage("Rod");
        Host.Step(2);
        Assert.Equal(cuts, door.transform.position.z > 1.5f);
        Assert.Equal(cuts, cop.GetComponent<EnemyController>().enabled);
    }

    [Fact]
    public void WallBreaksOnTheSecondHammerContact()
    {
        HeroController hc = Animated(5);
        GameObject cop = Foe("PoliceMan", 20, 20);
        GameObject wall = Make("wall", null, 0, 0, 1.5f);
        wall.tag = "Wall";
        wall.AddComponent<BoxCollider>().isTrigger = true;
        for (int i = 0; i < 3; i++) Make("brick", wall.transform);
        CharacterController walk = hc.GetComponent<CharacterController>();
        Host.Step();
        hc.SendMessage("WallBreak");
        Host.Step();
        walk.Move(new Vector3(0, 0, -1));
        Host.Step();
        // Backing away switches the hammer's hit collider off.
        Assert.Empty(HitsOn(hc));
        walk.Move(new Vector3(0, 0, 1));
        Host.Step();
        Assert.Null(wall.GetComponent<Rigidbody>());
        // This first contact neither breaks the wall nor alerts the cop.
        Assert.False(cop.GetComponent<EnemyController>().enabled);
        hc.SendMessage("WallBreak");
        Host.Step(2);
        Assert.NotNull(wall.GetComponent<Rigidbody>());
        // The break gives the wall and its bricks Rigidbodies and disables its collider.
        Assert.NotNull(wall.transform.GetChild(2).GetComponent<Rigidbody>());
        Assert.False(wall.GetComponent<BoxCollider>().enabled);
        Assert.True(cop.GetComponent<EnemyController>().enabled);
    }

    [Fact]
    public void KeysOpenOnlyDoorsWhoseKillsAreIn()
    {
        HeroController hc = Animated(10);
        GameObject cop = Foe("PoliceMan", 20, 20);
        GameObject[] doors = { Make("cell door", null, 0, 0, 1.5f), Make("main door", null, 0, 0, 1.5f) };
        doors[0].tag = "MDoor2";
        doors[1].tag = "MDoor";
        foreach (GameObject d in doors)
        {
            d.AddComponent<BoxCollider>().isTrigger = true;
            d.AddComponent<Rigidbody>().isKinematic = true;
            d.AddComponent<DoorRotate>().enabled = false;
        }
        Host.Step();
        hc.SendMessage("Key");
        Host.Step(3);
        // In level 10 the key turns the cell door (MDoor2), but the main door's DoorRotate stays
        // off.
        Assert.NotEqual(Vector3.forward, doors[0].transform.forward);
        Assert.False(doors[1].GetComponent<DoorRotate>().enabled);
        Assert.True(cop.GetComponent<EnemyController>().enabled && hc.spotlightred.activeSelf);
    }

    [Theory]
    [InlineData(3, "Rod", true, true)]
    [InlineData(4, "Rod", true, false)]
    [InlineData(8, "Rod", false, false)]
    [InlineData(6, "Key", true, false)]
    [InlineData(10, "Hammer", true, false)]
    [InlineData(11, "Hammer", true, true)]
    [InlineData(20, "Cash", true, true)]
    public void PickupsByTagOnlyInTheirScenes(int level, string tag, bool picked, bool completes)
    {
        HeroController hc = Animated(level);
        GameObject item = Make("item", null, 0, 0, -2);
        item.tag = tag;
        item.AddComponent<BoxCollider>();
        Host.Step();
        hc.GetComponent<CharacterController>().Move(new Vector3(0, 0, -1.2f));
        Host.Run(2.1f);
        // A picked item is destroyed rather than just hidden.
        Assert.Equal(picked, item == null);
        // Children 4 to 6 of btns are the tool buttons; a completing pickup hides btns as a whole
        // instead.
        Assert.Equal(picked && !completes, Enumerable.Range(4, 3).Any(i => hc.btns.transform.GetChild(i).gameObject.activeSelf));
        Assert.Equal(completes, Camera.main.GetComponent<GameDialogs>().success.activeSelf);
        Assert.Equal(completes, !hc.btns.activeSelf);
    }

    [Fact]
    public void ThirdBlowOnACellmateFailsTheLevel()
    {
        HeroController hc = Animated(6);
        // The cellmate has no EnemyController, so only HeroController reacts to its hits.
        GameObject mate = Foe("Enemy", 0, 1.5f, 1.6f, false);
        Host.Step();
        foreach (string blow in new[] { "punchBtn", "punchBtn2" })
        {
            hc.SendMessage(blow);
            Host.Step();
        }
        Assert.Same(hc.newmaterial, Part(mate, 1));
        // Two blows paint parts 0 and 1; part 2 waits for the third.
        Assert.Null(Part(mate, 2));
        hc.SendMessage("kickBtn");
        Host.Step();
        Assert.Equal("Death", mate.GetComponent<Animator>().state);
        Assert.False(mate.GetComponent<CapsuleCollider>().enabled);
        Host.Run(3.1f);
        Assert.True(hc.deathmessage.activeSelf);
        Assert.True(Camera.main.GetComponent<GameDialogs>().failed.activeSelf);
        // Failing the level freezes time.
        Assert.Equal(0, Time.timeScale);
        Assert.Empty(Host.errors);
    }
}
