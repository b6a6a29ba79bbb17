/*
 * Tests the item-reveal scripts on their own. Items attaches the chosen scripts to the camera of a
 * level built by Level, wires every GameObject and TextMesh field to an inactive object shared by
 * field name, and steps once. Each test then sets heroattack's static counters by hand, steps
 * again and checks which shared objects the scripts switch on or off in that scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ItemTests : LevelWorld
{
    readonly Dictionary<string, GameObject> items = new Dictionary<string, GameObject>();

    /// <summary>The reveal scripts on the main camera; each GameObject or TextMesh field is an
    /// inactive object named after the field, shared by the scripts.</summary>
    void Items(int scene, params Type[] scripts)
    {
        // These counters are static, so they are reset before each level is built.
        heroattack.EnemyCount = 6;
        heroattack.wallcounter = heroattack.wallfall = heroattack.unlock = 0;
        Level(scene, cam =>
        {
            foreach (Type type in scripts)
            {
                Component script = cam.AddComponent(type);
                foreach (var f in type.GetFields())
                    if (f.FieldType == typeof(GameObject) || f.FieldType == typeof(TextMesh))
                    {
                        GameObject item;
                        // A field name shared by two scripts gets the same object, so one script's
                        // reveal can be seen through the other's field.
                        if (!items.TryGetValue(f.Name, out item)) items[f.Name] = item = Make(f.Name);
                        // A TextMesh field gets the shared object's TextMesh, added only the first
                        // time.
                        f.SetValue(script, f.FieldType == typeof(GameObject) ? item : (object)(item.GetComponent<TextMesh>() ?? item.AddComponent<TextMesh>()));
                        // Every wired object starts inactive, so a reveal shows up as activeSelf
                        // turning true.
                        item.SetActive(false);
                    }
            }
        });
        Host.Step();
    }

    [Fact]
    public void ItemReveals()
    {
        Items(10, typeof(KeyItem), typeof(HammerItem), typeof(CashItem));
        // The 6 set before loading reads 0 after the first step, so scene 10's start resets
        // EnemyCount.
        Assert.Equal(0, heroattack.EnemyCount);
        heroattack.unlock = 1;
        Host.Step();
        Assert.True(items["redspotlight"].activeSelf);
        heroattack.EnemyCount = 4;
        Host.Step();
        Assert.True(items["hammer"].activeSelf);
        // At EnemyCount 4 the hammer shows, while the red spotlight goes off again and cash is not
        // yet shown.
        Assert.False(items["redspotlight"].activeSelf || items["cash"].activeSelf);
        heroattack.EnemyCount = 5;
        Host.Step(2);
        Assert.True(items["cash"].activeSelf);
        Assert.False(items["redspotlight"].activeSelf);
        Assert.Empty(Host.errors);
    }

    [Theory]
    [InlineData(typeof(Items), 3, "EnemyCount", 2, "rod", false, true)]
    [InlineData(typeof(Items), 3, "EnemyCount", 3, "rod", false, false)]
    [InlineData(typeof(Items), 3, "EnemyCount", 2, "redspotlight", true, false)]
    [InlineData(typeof(Items), 8, "wallcounter", 1, "hammerbtn", true, false)]
    [InlineData(typeof(Items), 9, "EnemyCount", 5, "key2", false, true)]
    [InlineData(typeof(KeyItem), 15, "wallfall", 2, "key", false, true)]
    [InlineData(typeof(KeyItem), 16, "EnemyCount", 8, "key", false, false)]
    [InlineData(typeof(RodItem), 12, "EnemyCount", 2, "msg", false, true)]
    [InlineData(typeof(RodItem), 13, "EnemyCount", 4, "rod", false, true)]
    [InlineData(typeof(HammerItem), 13, "EnemyCount", 5, "hammer", false, true)]
    [InlineData(typeof(HammerItem), 15, "EnemyCount", 8, "hammer", false, false)]
    [InlineData(typeof(CashItem), 8, "EnemyCount", 4, "cash", false, true)]
    public void RevealRules(Type script, int scene, string counter, int value, string item, bool before, bool after)
    {
        Items(scene, script);
        // Sets the item's starting state, e.g. rod off in scene 3: EnemyCount 2 then shows it and
        // 3 does not.
        items[item].SetActive(before);
        // The counters are static, so SetValue takes a null target.
        typeof(heroattack).GetField(counter).SetValue(null, value);
        Host.Step();
        Assert.Equal(after, items[item].activeSelf);
        Assert.Empty(Host.errors);
    }

    [Theory]
    [InlineData(typeof(Items))]
    [InlineData(typeof(HammerItem))]
    public void TheHammerHidesOnceTheWallBreaks(Type script)
    {
        Items(8, script);
        heroattack.EnemyCount = 4;
        Host.Step();
        Assert.True(items["hammeruse"].activeSelf);
        heroattack.wallcounter = 1;
        Host.Step();
        // Setting wallcounter to 1 hides the hammer again in scene 8.
        Assert.False(items["hammeruse"].activeSelf);
    }

    [Theory]
    [InlineData(15, 1.5f, 0)]
    [InlineData(16, 2.5f, -10)]
    public void CashItemCompletesOnUnlock(int scene, float wait, float turn)
    {
        Items(scene, typeof(CashItem));
        Make("bolt", items["dummylock"].transform);
        // Two bolts sit under dummylock, and the second is the one checked.
        Transform bolt = Make("bolt", items["dummylock"].transform).transform;
        // heroattack's Unlocking clears unlock only while the lock is still ahead of the hero.
        heroattack.unlock = 1;
        Host.Step();
        Host.Run(wait - 0.1f);
        Assert.False(dialogs.success.activeSelf);
        Host.Run(0.2f);
        // Success appears in the window from wait − 0.1 s to wait + 0.1 s, e.g. 1.4 s to 1.6 s in
        // scene 15.
        Assert.True(dialogs.success.activeSelf);
        Host.Run(5);
        Assert.Equal(500, PlayerPrefs.GetInt("myCash"));
        // LevelOpen ends up one below the scene number, e.g. 15 for scene 16.
        Assert.Equal(scene - 1, PlayerPrefs.GetInt("LevelOpen"));
        // The bolt faces +z turned by the given yaw: 0° in scene 15 and −10° in scene 16, within
        // 1e-3.
        Assert.True(Vector3.Distance(Quaternion.Euler(0, turn, 0) * Vector3.forward, bolt.forward) < 1e-3f);
    }
}
