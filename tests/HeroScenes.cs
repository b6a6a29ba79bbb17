/*
 * Builds the scenes the hero tests run in. Brawler and Animated each pass Load a setup callback
 * that first puts herohealth and GameDialogs on the main camera, then builds the hero with its
 * props, and each returns the hero script assigned inside that callback. Fill gives every unset
 * public GameObject field a named object by reflection, so the setup can switch those objects off
 * or parent children to them without null checks. Foe adds NavMesh enemies once a level exists,
 * while HitsOn and Part read back which hit colliders are on and what material a foe's body part
 * wears.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>The brawler and animated hero levels, built as their scenes join the scripts.</summary>
public abstract class HeroScenes : World
{
    /// <summary>
    /// Each name must match a public GameObject field of HeroController exactly; otherwise GetField
    /// returns null and the reflective calls in Animated and HitsOn throw. HitsOn reports names in
    /// this order.
    /// </summary>
    protected static readonly string[] HitColliders = { "rightpunch", "leftpunch", "rightkick", "leftkick", "rodused", "hammerused", "keyused" };

    /// <summary>Every unset GameObject field of the script gets a plain object of its name.</summary>
    protected static T Fill<T>(T script) where T : Component
    {
        // GetFields without binding flags returns only public fields, and fields already holding
        // an object are kept.
        foreach (var f in typeof(T).GetFields())
            if (f.FieldType == typeof(GameObject) && f.GetValue(script) == null) f.SetValue(script, Make(f.Name));
        return script;
    }

    /// <summary>
    /// Both callers discard the GameDialogs handed out here and reach it later through the camera.
    /// </summary>
    static GameObject Dialogs(out GameDialogs dialogs)
    {
        Camera cam = MainCamera();
        GameObject c = cam.gameObject;
        herohealth health = Fill(c.AddComponent<herohealth>());
        health.theNewMaterial = new Material("red");
        // life1 to life7 were made by Fill just above; each gets a Renderer. A missing lifeN field
        // makes GetField return null and the cast call throws.
        for (int i = 1; i <= 7; i++) ((GameObject)typeof(herohealth).GetField("life" + i).GetValue(health)).AddComponent<Renderer>();
        dialogs = Fill(c.AddComponent<GameDialogs>());
        dialogs.Cam = cam;
        dialogs.tmcash = Make("cash").AddComponent<TextMesh>();
        // Both dialogs start hidden, so a test reads a level's outcome from their activeSelf.
        dialogs.success.SetActive(false);
        dialogs.failed.SetActive(false);
        return c;
    }

    /// <summary>A heroattack level: the hero at the origin facing z, Enemy1..11 far off with their attackingN.</summary>
    protected static heroattack Brawler(int level)
    {
        heroattack a = null;
        Load(level, () =>
        {
            GameObject c = Dialogs(out _);
            // The pickup scripts are added disabled, so their updates do not run in brawler
            // scenes.
            foreach (Type t in new[] { typeof(RodItem), typeof(KeyItem), typeof(HammerItem), typeof(CashItem) })
                ((Behaviour)c.AddComponent(t)).enabled = false;
            GameObject h = Make("hero");
            h.tag = "Player";
            h.AddComponent<Animation>();
            h.AddComponent<AudioSource>();
            h.AddComponent<CharacterController>();
            RadarSystem radar = h.AddComponent<RadarSystem>();
            radar.blip = Make("blip");
            radar.radar = Make("radar").transform;
            a = Fill(h.AddComponent<heroattack>());
            a.MainCamera = c;
            a.theNewMaterial = new Material("hurt");
            a.target = Make("kills").AddComponent<TextMesh>();
            a.raycube = Make("raycube", h.transform);
            for (int i = 1; i <= 10; i++) Make("part", h.transform);
            // These were all created by Fill; props and tool buttons start hidden until the hero
            // script shows them.
            foreach (GameObject g in new[] { a.stick, a.hammer, a.Key, a.stickbtn, a.hammerbtn, a.keybtn, a.cam4, a.wallbreak }) g.SetActive(false);
            for (int i = 1; i <= 11; i++)
            {
                // Enemy i sits at x = 10·i, z = 40, e.g. Enemy3 at (30, 0, 40), so none is in
                // reach until a test moves it.
                GameObject e = Make("Enemy" + i, null, 10 * i, 0, 40);
                e.tag = "Enemy";
                e.AddComponent<BoxCollider>();
                e.AddComponent<CharacterController>();
                e.AddComponent<Animation>();
                e.AddComponent<CharterScript>().enabled = false;
                // Enemy 1 gets the type named attacking and the rest attackingN, e.g. i = 4 gives
                // attacking4, looked up in attacking's assembly.
                e.AddComponent(typeof(attacking).Assembly.GetType(i == 1 ? "attacking" : "attacking" + i));
                for (int k = 0; k < 3; k++) Make("part" + k, e.transform).AddComponent<Renderer>();
                // Replaces the placeholder Fill put in heroattack's EnemyN field.
                typeof(heroattack).GetField("Enemy" + i).SetValue(a, e);
            }
        });
        return a;
    }

    /// <summary>A HeroController level: the hero at the origin facing z, its hit colliders off in front of it.</summary>
    protected static HeroController Animated(int level)
    {
        HeroController hc = null;
        Load(level, () =>
        {
            Dialogs(out _);
            GameObject h = Make("hero");
            h.tag = "Player";
            h.AddComponent<CapsuleCollider>();
            h.AddComponent<CharacterController>();
            h.AddComponent<Rigidbody>().isKinematic = true;
            h.AddComponent<AudioSource>();
            Animator an = h.AddComponent<Animator>();
            // Tagging the attack states lets tests check IsTag("Action") after a handler fires.
            foreach (string s in new[] { "Punch 1", "Punch 2", "Kick 1", "Kick 2", "Rod" }) an.stateTags[s] = "Action";
            hc = Fill(h.AddComponent<HeroController>());
            hc.KilledEnemies = Make("kills").AddComponent<TextMesh>();
            hc.newmaterial = new Material("bruise");
            foreach (string n in HitColliders)
            {
                // Each collider child sits one unit in front of the hero and starts disabled, so
                // HitsOn is empty until a handler runs.
                GameObject g = Make(n, h.transform, 0, 0, 1);
                g.AddComponent<CapsuleCollider>().radius = 0.3f;
                g.GetComponent<CapsuleCollider>().enabled = false;
                g.AddComponent<AudioSource>();
                typeof(HeroController).GetField(n).SetValue(hc, g);
            }
            // Seven inactive children under btns; the tests read children 4 to 6 as the tool
            // buttons.
            for (int i = 0; i < 7; i++) Make("button" + i, hc.btns.transform).SetActive(false);
            foreach (GameObject g in new[] { hc.rod, hc.hammer, hc.notes, hc.door, hc.deathmessage, hc.spotlightred }) g.SetActive(false);
        });
        return hc;
    }

    /// <summary>A NavMesh foe (tag Enemy or PoliceMan) with body parts, a voice child and an idle EnemyController.</summary>
    protected static GameObject Foe(string tag, float x, float z, float stop = 1.6f, bool controller = true)
    {
        GameObject e = Make(tag, null, x, 0, z);
        e.tag = tag;
        e.AddComponent<CapsuleCollider>();
        e.AddComponent<AudioSource>();
        e.AddComponent<NavMeshAgent>().stoppingDistance = stop;
        Animator an = e.AddComponent<Animator>();
        // The isIdle, isRun and isAttack booleans map to states of the same names.
        foreach (string s in new[] { "Idle", "Run", "Attack" }) an.boolStates["is" + s] = s;
        GameObject body = Make("body", e.transform);
        // The parts hang under the body, which is child 0, and Part reads them by index.
        for (int k = 0; k < 3; k++) Make("part" + k, body.transform).AddComponent<Renderer>();
        Make("voice", e.transform).AddComponent<AudioSource>();
        // With controller false the foe has no EnemyController, as for a cellmate.
        if (!controller) return e;
        EnemyController ec = e.AddComponent<EnemyController>();
        // Starts disabled with three lives; a test or the hero script has to enable it.
        ec.enabled = false;
        ec.enemylifecount = 3;
        ec.newmaterial = new Material("hurt");
        ec.bloodparticles = Make("blood");
        ec.deadcharacter = Make("corpse", null, 0, -50, 0);
        return e;
    }

    protected static string[] HitsOn(HeroController hc)
    {
        // Names of the hit colliders whose CapsuleCollider is enabled right now, in HitColliders
        // order.
        return HitColliders.Where(n => ((GameObject)typeof(HeroController).GetField(n).GetValue(hc)).GetComponent<CapsuleCollider>().enabled).ToArray();
    }

    /// <summary>
    /// Part k under the body child built by Foe; the material is null until something assigns one.
    /// </summary>
    protected static Material Part(GameObject e, int k) { return e.transform.GetChild(0).GetChild(k).GetComponent<Renderer>().material; }
}
