/*
 * Runs the hero's combat, tool use and item pickups across numbered scenes. Start resets the
 * shared static counters and flags, then enables the enemy attack scripts chosen for the loaded
 * scene index. Each frame, Update turns per-enemy hit counts into damage materials, deaths and a
 * kill total, then casts three short rays from raycube to choose the door, wall, lock or enemy in
 * front and the enemies to either side. The button handlers start coroutines that act on those ray
 * picks a moment later: attacks raise enemy hit counters, and tool presses count landed hits
 * toward dropping a door, breaking a wall or turning a lock. Walking into named pickups swaps the
 * held item, and some pickups start the level-complete sequence, which ends by freezing time.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;



public class heroattack : MonoBehaviour {
    
	/// <summary>
	/// Camera object whose RodItem, CashItem, KeyItem and HammerItem scripts are switched on and
	/// off by pickups and wall breaks. It also receives the SetTar and Lc messages and supplies the
	/// GameDialogs component for the success dialog, so every scene using this script needs those
	/// components on it.
	/// </summary>
	public GameObject MainCamera;

	/// <summary>
	/// Scene enemies 1 to 21. Punch and kick can only raise the hit counters of enemies 1 to 11,
	/// and Update tracks damage and death for 1 to 15 and 21. Each tracked enemy needs at least
	/// three child renderers for the damage material, plus BoxCollider, CharacterController and
	/// Animation components, and all but Enemy5 also need CharterScript.
	/// </summary>
	public GameObject Enemy1;
	public GameObject Enemy2;
	public GameObject Enemy3;
	public GameObject Enemy4;
	public GameObject Enemy5;
	public GameObject Enemy6;
	public GameObject Enemy7;
	public GameObject Enemy8;
	public GameObject Enemy9;
	public GameObject Enemy10;
	public GameObject Enemy11;
	public GameObject Enemy12;
	public GameObject Enemy13;
	public GameObject Enemy14;
	public GameObject Enemy15;
	public GameObject Enemy16;
	public GameObject Enemy17;
	public GameObject Enemy18;
	public GameObject Enemy19;
	public GameObject Enemy20;
	public GameObject Enemy21;


    /// <summary>
    /// Camera object that lvlcomplete turns on when the level ends.
    /// </summary>
    public GameObject cam4;

	/// <summary>
	/// Hits landed on each enemy, raised by punching and kicking after the hit animation. In
	/// Update, a value of 1 or 2 repaints one child, and 3 starts the death. The death branch then
	/// moves the value to 5 so it never reads 3 again. Public and static, so other scripts can read
	/// or raise them.
	/// </summary>
	public static int eneCounter1=0;
	public static int eneCounter2;
	public static int eneCounter3;
	public static int eneCounter4;
	public static int eneCounter5;
	public static int eneCounter6;
	public static int eneCounter7;
	public static int eneCounter8;
	public static int eneCounter9;
	public static int eneCounter10;
	public static int eneCounter11;
	public static int eneCounter12;
	public static int eneCounter13;
	public static int eneCounter14;
	public static int eneCounter15;
	public static int eneCounter16;
	public static int eneCounter17;
	public static int eneCounter18;
	public static int eneCounter19;
	public static int eneCounter20;
	public static int eneCounter21;


    /// <summary>
    /// On-screen controls. While an attack or tool coroutine runs, the matching buttons stay
    /// hidden, which keeps presses from stacking. lvlcomplete hides all of them together with the
    /// joystick.
    /// </summary>
    public GameObject joystick2;
    public GameObject punchBtn;
    public GameObject kickbtn;
    public GameObject hammerbtn;
    public GameObject stickbtn;
    public GameObject keybtn;

    /// <summary>
    /// Ray picks for enemies: Enemy comes from the forward ray, Enemy_2 from the right ray and
    /// Enemy_3 from the left ray. Update rewrites all three every frame, and the attack coroutines
    /// compare each scene enemy against all of them.
    /// </summary>
    public GameObject Enemy;
    public GameObject Enemy_2;
    public GameObject Enemy_3;

    /// <summary>
    /// Forward-ray pick for objects tagged Door, rewritten every frame. stickButton and Sticking
    /// count a landed hit only while it differs from the empty field.
    /// </summary>
    public GameObject Door;
	/// <summary>
	/// stick, hammer and Key are the held-item models that pickups show or hide. Wall and DoorKey
	/// between them are forward-ray picks, like Door.
	/// </summary>
	public GameObject stick;
    public GameObject Wall;
    public GameObject hammer;
    public GameObject DoorKey;
    public GameObject Key;

    /// <summary>
    /// Filled by the forward, right and left raycasts in Update. Only the collider of each hit is
    /// read.
    /// </summary>
    private RaycastHit hit;
    private RaycastHit lefthit;
    private RaycastHit righthit;
    private RaycastHit backhit;

    /// <summary>
    /// Added to raycube's position to form each ray's origin. Changing one moves where that probe
    /// starts without turning its direction.
    /// </summary>
    private Vector3 frontoffSets;
    private Vector3 leftoffSets;
    private Vector3 rightoffSets;
    private Vector3 backoffSets;
    private Ray ray;

    /// <summary>
    /// Origin and orientation of the three probe rays. Its local forward, right and left axes set
    /// the ray directions, so rotating it changes which objects count as in front or beside the
    /// hero.
    /// </summary>
    public GameObject raycube;

    /// <summary>
    /// Holds the spark effect most recently spawned by stickButton at sparkpos. Each stick press
    /// schedules whatever this field holds for destruction two seconds later.
    /// </summary>
    public GameObject sparkclone;
    public GameObject sparkpos;
    public GameObject spark;
    /// <summary>
    /// Effect object that WallBreak shows for 1.2 seconds after a wall is knocked down.
    /// </summary>
    public GameObject wallbreak;
    public GameObject rodlight;
    public TextMesh cashadd;

    /// <summary>
    /// Every button handler sets this to true, and Start resets it to false. Nothing in this class
    /// sets it back to false during a level. It is public and static, so other scripts can read it.
    /// </summary>
    public static bool aniControl;

    /// <summary>
    /// Marker for "nothing picked". Update writes this value into every ray pick whose ray missed
    /// or hit an object with another tag, so a test such as Door != empty means the forward ray
    /// found a Door this frame.
    /// </summary>
    GameObject empty;

	/// <summary>
	/// Animation component cached by punching and kicking, so the clip speed can be set after the
	/// counter branch.
	/// </summary>
	Animation anim;
	/// <summary>
	/// Damage material. Update puts it on an enemy's children 0 and 1 as the first and second hits
	/// land, and on all three children when the enemy dies.
	/// </summary>
	public Material theNewMaterial;

	/// <summary>
	/// Public static flags that other scripts can read. enemykilledN turns true the first time its
	/// enemy's death branch runs in Update, and Start clears them for each scene.
	/// </summary>
	public static bool climbwall;
	public static bool enemykilled1;
    public static bool enemykilled2;
    public static bool enemykilled3;
    public static bool enemykilled4;
    public static bool enemykilled5;
    public static bool enemykilled6;
    public static bool enemykilled7;
    public static bool enemykilled8;
    public static bool enemykilled9;
    public static bool enemykilled10;
    public static bool enemykilled11;
    public static bool enemykilled12;
    public static bool enemykilled13;
    public static bool enemykilled14;
    public static bool enemykilled15;
    public static bool enemykilled16;
    public static bool enemykilled17;
    public static bool enemykilled18;
    public static bool enemykilled19;
    public static bool enemykilled20;
    public static bool enemykilled21;

	/// <summary>
	/// One-shot guards for the death branches. Each turns true the first time its enemy dies, so
	/// EnemyCount rises and the destroy coroutine starts at most once per enemy, even if the
	/// counter is later set to 3 again.
	/// </summary>
	private static bool b_death1;
	private static bool b_death2;
	private static bool b_death3;
	private static bool b_death4;
	private static bool b_death5;
	private static bool b_death6;
	private static bool b_death7;
	private static bool b_death8;
	private static bool b_death9;
	private static bool b_death10;
	private static bool b_death11;
	private static bool b_death12;
	private static bool b_death13;
	private static bool b_death14;
	private static bool b_death15;
	private static bool b_death16;
	private static bool b_death17;
	private static bool b_death18;
	private static bool b_death19;
	private static bool b_death20;
	private static bool b_death21;
	private static bool comp2;
	private static bool comp3;
	private static bool comp4;
	/// <summary>
	/// Raised in Update once the kill total reaches the loaded scene's goal, and never lowered
	/// during a level. While it is false, punch and kick finish by sending SetTar to the camera.
	/// </summary>
	private static bool b_lvlComplete;
	/// <summary>
	/// Kill total for the scene. Update shows it in target every frame and compares it with the
	/// per-scene goals.
	/// </summary>
	public static int EnemyCount; 
	public TextMesh target;


    /// <summary>
    /// hitsound2 plays on every punch or kick press. hitsound3 plays once for each enemy a punch or
    /// kick actually lands on.
    /// </summary>
    public AudioClip hitsound;
    public AudioClip hitsound2;
    public AudioClip hitsound3;

    /// <summary>
    /// blastsound is played by enemyDeath17 to enemyDeath20. rodsound, hammersound and
    /// doorunlocksound play only when their tool press has a valid ray pick. collectionsound plays
    /// on every pickup.
    /// </summary>
    public AudioClip blastsound;
    public AudioClip rodsound;
    public AudioClip hammersound;
    public AudioClip collectionsound;
    public AudioClip doorunlocksound;
    GameObject clone2;
    static bool particles;
    /// <summary>
    /// Step counters for the attack and tool cycles. Punch wraps at 6, kick at 5, stick and hammer
    /// at 3, and the key counter at 2. The button handlers hide their button for every value in
    /// range, and each coroutine advances its counter and shows the button again.
    /// </summary>
    static int punchcounter;
    static int kickcounter;
    static int stickcounter;
    /// <summary>
    /// Landed tool hits. doorfall and wallfall must reach 2 before a door falls or a wall breaks,
    /// and unlock must reach 1 before a lock turns. Each goes back to 0 only when its effect
    /// starts, or in Start.
    /// </summary>
    static int doorfall;
    public static int wallfall;
    /// <summary>
    /// Set to 1 after a wall breaks in scene 8. It is public, so other scripts can read it.
    /// </summary>
    public static int wallcounter;
    static int hammercounter;
    static int doorkeys;
    public static int unlock;
    public static int sitcounter;
    /// <summary>
    /// Static fields keep their values across scene loads, so every counter and flag is reset here
    /// before the level starts. Each scene index then enables a fixed set of attackingN scripts.
    /// Scene indices without a branch leave the enemies' scripts as the scene set them. Every enemy
    /// named in the branch for the loaded scene must be assigned and carry that script, or the
    /// lookup fails before the remaining enemies are set.
    /// </summary>
    void Start()
    {
        climbwall = false;
        aniControl = false;

        sitcounter = 0;
		b_lvlComplete = false;
        punchcounter = 0;
        kickcounter = 0;
        stickcounter = 0;
        doorfall = 0;
        wallfall = 0;
        doorkeys = 0;
        wallcounter = 0;
        hammercounter = 0;
        unlock = 0;
		EnemyCount = 0;
		eneCounter1 = 0;
		eneCounter2 = 0;
		eneCounter3 = 0;
		eneCounter4 = 0;
		eneCounter5 = 0;
		eneCounter6 = 0;
		eneCounter7 = 0;
		eneCounter8 = 0;
		eneCounter9 = 0;
		eneCounter10 = 0;
		eneCounter11 = 0;
		eneCounter12 = 0;
		eneCounter13 = 0;
		eneCounter14 = 0;
		eneCounter15 = 0;
		eneCounter16 = 0;
		eneCounter17 = 0;
		eneCounter18 = 0;
		eneCounter19 = 0;
		eneCounter20 = 0;
		eneCounter21 = 0;
		b_death1 = false;
		b_death2 = false;
		b_death3 = false;
		b_death4 = false;
		b_death5 = false;
		b_death6 = false;
		b_death7 = false;
		b_death8 = false;
		b_death9 = false;
		b_death10 = false;
		b_death11 = false;
		b_death12 = false;
		b_death13 = false;
		b_death14 = false;
		b_death15 = false;
		b_death16 = false;
		b_death17 = false;
		b_death18 = false;
		b_death19 = false;
		b_death20 = false;
		b_death21 = false;
		comp2 = false;
		comp3 = false;
		comp4 = false;
		enemykilled1 = false;
        enemykilled2 = false;
        enemykilled3 = false;
        enemykilled4 = false;
        enemykilled5 = false;
        enemykilled6 = false;
        enemykilled7 = false;
        enemykilled8 = false;
        enemykilled9 = false;
        enemykilled10 = false;
        enemykilled11 = false;
        enemykilled12 = false;
        enemykilled13 = false;
        enemykilled14 = false;
        enemykilled15 = false;
        enemykilled16 = false;
        enemykilled17 = false;
        enemykilled18 = false;
        enemykilled19 = false;
        enemykilled20 = false;
        enemykilled21 = false;
        
		// Scene 3 arms only Enemy2 and explicitly disables Enemy1's script. Scenes 3 to 17 each
		// choose their own set, and scenes 15 and 16 share one branch.
		if(Application.loadedLevel == 3)
        {
            Enemy1.transform.GetComponent<attacking>().enabled = false;
            Enemy2.transform.GetComponent<attacking2>().enabled = true;
        }

		if(Application.loadedLevel == 4)
        {
            Enemy1.transform.GetComponent<attacking>().enabled = true;
            Enemy3.transform.GetComponent<attacking3>().enabled = true;
            Enemy4.transform.GetComponent<attacking4>().enabled = true;
        }
		
		if(Application.loadedLevel == 5)
        {
            Enemy1.transform.GetComponent<attacking>().enabled = true;
            Enemy3.transform.GetComponent<attacking3>().enabled = true;
            Enemy4.transform.GetComponent<attacking4>().enabled = true;
        }
		
		// Scene 6 disables Enemy1 and arms Enemy2 and Enemy3. Scene 11 below also disables scripts
		// explicitly, so those enemies stay passive even if the scene enabled them.
		if(Application.loadedLevel == 6)
        {
            Enemy1.transform.GetComponent<attacking>().enabled = false;
            Enemy2.transform.GetComponent<attacking2>().enabled = true;
            Enemy3.transform.GetComponent<attacking3>().enabled = true;
        }
		
		if(Application.loadedLevel == 7)
        {
            Enemy1.transform.GetComponent<attacking>().enabled = true;
            Enemy2.transform.GetComponent<attacking2>().enabled = true;
            Enemy3.transform.GetComponent<attacking3>().enabled = true;
            Enemy4.transform.GetComponent<attacking4>().enabled = true;
            Enemy5.transform.GetComponent<attacking5>().enabled = true;
        }
		
		// Scene 8 arms Enemy2 and Enemy5 to Enemy7. Its goal in Update is 10 kills, so enemies
		// whose scripts are not enabled here still have to be beaten to reach it.
		if(Application.loadedLevel == 8)
        {
            Enemy2.transform.GetComponent<attacking2>().enabled = true;
            Enemy5.transform.GetComponent<attacking5>().enabled = true;
            Enemy6.transform.GetComponent<attacking6>().enabled = true;
            Enemy7.transform.GetComponent<attacking7>().enabled = true;


        }
		
		if(Application.loadedLevel == 9)
        {
            Enemy1.transform.GetComponent<attacking>().enabled = true;
            Enemy2.transform.GetComponent<attacking2>().enabled = true;
            Enemy3.transform.GetComponent<attacking3>().enabled = true;
            Enemy4.transform.GetComponent<attacking4>().enabled = true;
            Enemy5.transform.GetComponent<attacking5>().enabled = true;
        }
		
		if(Application.loadedLevel == 10)
        {
            Enemy1.transform.GetComponent<attacking>().enabled = true;
            Enemy2.transform.GetComponent<attacking2>().enabled = true;
            Enemy3.transform.GetComponent<attacking3>().enabled = true;
            Enemy4.transform.GetComponent<attacking4>().enabled = true;
            Enemy8.transform.GetComponent<attacking8>().enabled = true;
        }

		// Scene 11 disables Enemy1 and Enemy3 and arms Enemy2, Enemy4, Enemy5 and Enemy8.
		if(Application.loadedLevel == 11)
		{
            Enemy1.transform.GetComponent<attacking>().enabled = false;
            Enemy2.transform.GetComponent<attacking2>().enabled = true;
            Enemy3.transform.GetComponent<attacking3>().enabled = false;
            Enemy4.transform.GetComponent<attacking4>().enabled = true;
            Enemy5.transform.GetComponent<attacking5>().enabled = true;
            Enemy8.transform.GetComponent<attacking8>().enabled = true;
			
        }

        if(Application.loadedLevel == 12)
        {
            Enemy4.transform.GetComponent<attacking4>().enabled = true;
            Enemy8.transform.GetComponent<attacking8>().enabled = true;


        }
		
		if(Application.loadedLevel == 13)
        {
            Enemy1.transform.GetComponent<attacking>().enabled = true;
            Enemy2.transform.GetComponent<attacking2>().enabled = true;
            Enemy4.transform.GetComponent<attacking4>().enabled = true;
            Enemy8.transform.GetComponent<attacking8>().enabled = true;


        }
		
		// Scene 14 is the first to arm Enemy9, Enemy10 and Enemy11. Scenes 15 and 16 add Enemy4 to
		// the same group.
		if(Application.loadedLevel == 14)
        {
            Enemy1.transform.GetComponent<attacking>().enabled = true;
            Enemy9.transform.GetComponent<attacking9>().enabled = true;

            Enemy3.transform.GetComponent<attacking3>().enabled = true;
            Enemy10.transform.GetComponent<attacking10>().enabled = true;
            Enemy11.transform.GetComponent<attacking11>().enabled = true;
            Enemy8.transform.GetComponent<attacking8>().enabled = true;
        }

		if(Application.loadedLevel == 15 || Application.loadedLevel == 16)
        {
            Enemy1.transform.GetComponent<attacking>().enabled = true;
            Enemy3.transform.GetComponent<attacking3>().enabled = true;
            Enemy4.transform.GetComponent<attacking4>().enabled = true;
            Enemy9.transform.GetComponent<attacking9>().enabled = true;
            Enemy10.transform.GetComponent<attacking10>().enabled = true;
            Enemy11.transform.GetComponent<attacking11>().enabled = true;
            Enemy8.transform.GetComponent<attacking8>().enabled = true;
        }
		
		// Scene 17 arms Enemy1, Enemy3 and Enemy8. OnControllerColliderHit has no branch for this
		// scene, so no pickup here completes the level.
		if(Application.loadedLevel == 17)
        {
            Enemy1.transform.GetComponent<attacking>().enabled = true;
            Enemy3.transform.GetComponent<attacking3>().enabled = true;

            Enemy8.transform.GetComponent<attacking8>().enabled = true;
        }

       




    }
    
    /// <summary>
    /// Runs three stages every frame: the level-goal check, damage and death from the hit counters,
    /// then the probe rays that choose targets for the next button press. Coroutines raise the
    /// counters, and this method reads them on its next run. That is why a third hit shows its
    /// death effects on the frame after it is counted.
    /// </summary>
    void Update()
    { 
		// Logs the kill total and Enemy1's hit count every frame, and mirrors the total in the
		// target text.
		print("Total Enemy Killed " + EnemyCount);
		print("Enemy1Life "+ eneCounter1);
		target.text = EnemyCount.ToString();

		// Kill goals per scene index: 3 for scenes 3 and 4, 5 for scene 5, 4 for scene 6, 7 for
		// scenes 7 and 11, 10 for scene 8, 6 for scenes 9 and 14, and 12 for scene 10. Scenes
		// without a branch never raise b_lvlComplete here. Example: in scene 6, the fourth death
		// makes EnemyCount 4, and this frame sets the flag.
		if(Application.loadedLevel == 3)
        {
            if(EnemyCount >= 3)
            {
                // The flag is set once and kept, so kills past the goal do not change anything.
                if(!b_lvlComplete)
                {
					b_lvlComplete = true;
                }
            }
        }
		if(Application.loadedLevel == 4)
        {
            if(EnemyCount >= 3)
            {
                if(!b_lvlComplete)
                {
					b_lvlComplete = true;
                }
            }
        }
		if(Application.loadedLevel == 5)
        {
            if(EnemyCount >= 5)
            {
                if(!b_lvlComplete)
                {
					b_lvlComplete = true;
                }
            }
        }
		if(Application.loadedLevel == 6)
        {
            if(EnemyCount >= 4)
            {
                if(!b_lvlComplete)
                {
					b_lvlComplete = true;
                }
            }
        }
		if(Application.loadedLevel == 7)
        {
            if(EnemyCount >= 7)
            {
                if(!b_lvlComplete)
                {
					b_lvlComplete = true;
                }
            }
        }
		if(Application.loadedLevel == 8)
        {
            if(EnemyCount >= 10)
            {
                if(!b_lvlComplete)
                {
					b_lvlComplete = true;
                }
            }
        }
		if(Application.loadedLevel == 9)
        {
            if(EnemyCount >= 6)
            {
                if(!b_lvlComplete)
                {
					b_lvlComplete = true;
                }
            }
        }
		if(Application.loadedLevel == 10)
        {
            if(EnemyCount >= 12)
            {
                if(!b_lvlComplete)
                {
					b_lvlComplete = true;
                }
            }
        }
		if(Application.loadedLevel == 11)
        {
            if(EnemyCount >= 7)
            {
                if(!b_lvlComplete)
                {
					b_lvlComplete = true;
                }
            }
        }
		if(Application.loadedLevel == 14)
        {
            if(EnemyCount >= 6)
            {
                if(!b_lvlComplete)
                {
					b_lvlComplete = true;
                }
            }
        }



  
	// First damage stage for Enemy1: at count 1, child 0 takes theNewMaterial. The assignment
	// repeats every frame while the count stays at 1 and simply writes the same material again.
	if(eneCounter1 == 1)
	{
        Enemy1.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
	
	}
	// Second stage: at count 2, child 1 is repainted as well. Child 0 already has the material
	// from the first stage.
	if(eneCounter1 == 2)
	{
        Enemy1.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
		
	}
	
	// Third hit. The counter moves to 5 first, so this block matches only once. Example: three
	// landed punches raise eneCounter1 to 3. On the next frame all three children are repainted,
	// movement and collision are turned off, the death animation plays, the delayed destroy starts
	// and EnemyCount rises by one.
	if (eneCounter1 == 3)
        {
			eneCounter1 = 5;

           // Guard so the kill total and destroy coroutine cannot repeat if other code sets the
           // counter back to 3.
           if (!b_death1)
            {
				enemykilled1 = true;
                Enemy1.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy1.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy1.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                // Turning off the BoxCollider and CharacterController removes those colliders from
                // physics queries. The probe rays can then no longer pick the body through them,
                // and no further hits are counted on it.
                Enemy1.gameObject.GetComponent<BoxCollider>().enabled = false;
                Enemy1.gameObject.GetComponent<CharterScript>().enabled = false;
                Enemy1.gameObject.GetComponent<CharacterController>().enabled = false;
                // CrossFade blends into the death clip. Enemy1's Animation component must contain
                // a clip named death.
                Enemy1.transform.GetComponent<Animation>().CrossFade("death");
                // Started by name, so the string must match the coroutine's method name exactly.
                // The destroy waits, which lets the death animation play first.
                StartCoroutine("enemyDeath1");
				
                
                // Counted here and not in the coroutine, so the total and the goal check update on
                // the death frame itself.
                EnemyCount += 1;
				b_death1 = true;
            }		
        }

		///////////////////////////////////////////////////////////////////////////////////////////////////////////
	  if (eneCounter21 == 1)
        {
            Enemy21.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;

        }
        if (eneCounter21 == 2)
        {
            Enemy21.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;

        }

        // Enemy21 runs the same three-stage logic as Enemy1, including the 3.5-second delayed
        // destroy. punching and kicking never raise eneCounter21, so this block reacts only when
        // code outside this class writes that public counter.
        if (eneCounter21 == 3)
        {
            eneCounter21 = 5;

            if (!b_death21)
            {
                enemykilled21 = true;
                Enemy21.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy21.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy21.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy21.gameObject.GetComponent<BoxCollider>().enabled = false;
                Enemy21.gameObject.GetComponent<CharterScript>().enabled = false;
                Enemy21.gameObject.GetComponent<CharacterController>().enabled = false;
                Enemy21.transform.GetComponent<Animation>().CrossFade("death");
                StartCoroutine("enemyDeath21");


                EnemyCount += 1;
                b_death21 = true;
            }
        }
        ///////////////////////////////////////////////////////////////////////////////////////////////////////////

        if (eneCounter2 == 1)
        {
            // Enemy2 to Enemy15 below repeat the same pattern with their own counter, guard and
            // destroy coroutine. Changing the number of hits needed means changing the 1, 2 and 3
            // checks in each block.
            Enemy2.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }
        if (eneCounter2 == 2)
        {
            Enemy2.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }

        if (eneCounter2 == 3)
        {
            eneCounter2 = 5;

            // The death guard works the same way as for Enemy1. A missing CharterScript or
            // CharacterController on this enemy would stop the branch before EnemyCount is raised.
            if (!b_death2)
            {
				enemykilled2 = true;
                Enemy2.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy2.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy2.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy2.gameObject.GetComponent<BoxCollider>().enabled = false;
                Enemy2.gameObject.GetComponent<CharterScript>().enabled = false;
                Enemy2.gameObject.GetComponent<CharacterController>().enabled = false;
                Enemy2.transform.GetComponent<Animation>().CrossFade("death");
                StartCoroutine("enemyDeath2");


                EnemyCount += 1;
				b_death2 = true;
            }
        }

		////////////////////////////////////////////////////////////////////////////////
		if (eneCounter3 == 1)
        {
            Enemy3.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }
        if (eneCounter3 == 2)
        {
            Enemy3.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }

        if (eneCounter3 == 3)
        {
            eneCounter3 = 5;

            if (!b_death3)
            {
				enemykilled3 = true;
                Enemy3.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy3.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy3.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy3.gameObject.GetComponent<BoxCollider>().enabled = false;
                Enemy3.gameObject.GetComponent<CharterScript>().enabled = false;
                Enemy3.gameObject.GetComponent<CharacterController>().enabled = false;
                Enemy3.transform.GetComponent<Animation>().CrossFade("death");
                StartCoroutine("enemyDeath3");


                EnemyCount += 1;
				b_death3 = true;
            }
        }
		////////////////////////////////////////////////////////////////////////////////
		if (eneCounter4 == 1)
        {
            Enemy4.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }
        if (eneCounter4 == 2)
        {
            Enemy4.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }

        if (eneCounter4 == 3)
        {
            eneCounter4 = 5;

            if (!b_death4)
            {
				enemykilled4 = true;
                Enemy4.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy4.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy4.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy4.gameObject.GetComponent<BoxCollider>().enabled = false;
                Enemy4.gameObject.GetComponent<CharterScript>().enabled = false;
                Enemy4.gameObject.GetComponent<CharacterController>().enabled = false;
                Enemy4.transform.GetComponent<Animation>().CrossFade("death");
                StartCoroutine("enemyDeath4");


                EnemyCount += 1;
				b_death4 = true;
            }
        }
		////////////////////////////////////////////////////////////////////////////////
		if (eneCounter5 == 1)
        {
            Enemy5.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }
        if (eneCounter5 == 2)
        {
            Enemy5.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }

        // Enemy5's death branch turns off its BoxCollider and CharacterController and plays the
        // death clip. Its destroy coroutine waits 5 seconds.
        if (eneCounter5 == 3)
        {
            eneCounter5 = 5;

            if (!b_death5)
            {
				enemykilled5 = true;
                Enemy5.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy5.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy5.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy5.gameObject.GetComponent<BoxCollider>().enabled = false;
                Enemy5.gameObject.GetComponent<CharacterController>().enabled = false;
                Enemy5.transform.GetComponent<Animation>().CrossFade("death");
                StartCoroutine("enemyDeath5");


                EnemyCount += 1;
				b_death5 = true;
            }
        }
		////////////////////////////////////////////////////////////////////////////////
		if (eneCounter6 == 1)
        {
            Enemy6.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }
        if (eneCounter6 == 2)
        {
            Enemy6.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }

        if (eneCounter6 == 3)
        {
            eneCounter6 = 5;

            if (!b_death6)
            {
				enemykilled6 = true;
                Enemy6.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy6.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy6.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy6.gameObject.GetComponent<BoxCollider>().enabled = false;
                Enemy6.gameObject.GetComponent<CharterScript>().enabled = false;
                Enemy6.gameObject.GetComponent<CharacterController>().enabled = false;
                Enemy6.transform.GetComponent<Animation>().CrossFade("death");
                StartCoroutine("enemyDeath6");


                EnemyCount += 1;
				b_death6 = true;
            }
        }
		////////////////////////////////////////////////////////////////////////////////
		if (eneCounter7 == 1)
        {
            Enemy7.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }
        if (eneCounter7 == 2)
        {
            Enemy7.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }

        if (eneCounter7 == 3)
        {
            eneCounter7 = 5;

            if (!b_death7)
            {
				enemykilled7 = true;
                Enemy7.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy7.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy7.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy7.gameObject.GetComponent<BoxCollider>().enabled = false;
                Enemy7.gameObject.GetComponent<CharterScript>().enabled = false;
                Enemy7.gameObject.GetComponent<CharacterController>().enabled = false;
                Enemy7.transform.GetComponent<Animation>().CrossFade("death");
                StartCoroutine("enemyDeath7");


                EnemyCount += 1;
				b_death7 = true;
            }
        }
		////////////////////////////////////////////////////////////////////////////////
		if (eneCounter8 == 1)
        {
            Enemy8.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }
        if (eneCounter8 == 2)
        {
            Enemy8.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }

        if (eneCounter8 == 3)
        {
            eneCounter8 = 5;

            if (!b_death8)
            {
				enemykilled8 = true;
                Enemy8.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy8.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy8.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy8.gameObject.GetComponent<BoxCollider>().enabled = false;
                Enemy8.gameObject.GetComponent<CharterScript>().enabled = false;
                Enemy8.gameObject.GetComponent<CharacterController>().enabled = false;
                Enemy8.transform.GetComponent<Animation>().CrossFade("death");
                StartCoroutine("enemyDeath8");


                EnemyCount += 1;
				b_death8 = true;
            }
        }
		////////////////////////////////////////////////////////////////////////////////
		if (eneCounter9 == 1)
        {
            Enemy9.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }
        if (eneCounter9 == 2)
        {
            Enemy9.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }

        if (eneCounter9 == 3)
        {
            eneCounter9 = 5;

            if (!b_death9)
            {
				enemykilled9 = true;
                Enemy9.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy9.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy9.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy9.gameObject.GetComponent<BoxCollider>().enabled = false;
                Enemy9.gameObject.GetComponent<CharterScript>().enabled = false;
                Enemy9.gameObject.GetComponent<CharacterController>().enabled = false;
                Enemy9.transform.GetComponent<Animation>().CrossFade("death");
                StartCoroutine("enemyDeath9");


                EnemyCount += 1;
				b_death9 = true;
            }
        }
		////////////////////////////////////////////////////////////////////////////////
		if (eneCounter10 == 1)
        {
            Enemy10.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }
        if (eneCounter10 == 2)
        {
            Enemy10.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }

        if (eneCounter10 == 3)
        {
            eneCounter10 = 5;

            if (!b_death10)
            {
				enemykilled10 = true;
                Enemy10.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy10.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy10.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy10.gameObject.GetComponent<BoxCollider>().enabled = false;
                Enemy10.gameObject.GetComponent<CharterScript>().enabled = false;
                Enemy10.gameObject.GetComponent<CharacterController>().enabled = false;
                Enemy10.transform.GetComponent<Animation>().CrossFade("death");
                StartCoroutine("enemyDeath10");


                EnemyCount += 1;
				b_death10 = true;
            }
        }
		////////////////////////////////////////////////////////////////////////////////
		if (eneCounter11 == 1)
        {
            Enemy11.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }
        if (eneCounter11 == 2)
        {
            Enemy11.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }

        if (eneCounter11 == 3)
        {
            eneCounter11 = 5;

            if (!b_death11)
            {
				enemykilled11 = true;
                Enemy11.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy11.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy11.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy11.gameObject.GetComponent<BoxCollider>().enabled = false;
                Enemy11.gameObject.GetComponent<CharterScript>().enabled = false;
                Enemy11.gameObject.GetComponent<CharacterController>().enabled = false;

                Enemy11.transform.GetComponent<Animation>().CrossFade("death");
                StartCoroutine("enemyDeath11");


                EnemyCount += 1;
				b_death11 = true;
            }
        }
		////////////////////////////////////////////////////////////////////////////////
		if (eneCounter12 == 1)
        {
            Enemy12.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }
        if (eneCounter12 == 2)
        {
            Enemy12.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }

        // Enemies 12 to 15 have the full damage logic, but punching and kicking only raise
        // counters for enemies 1 to 11. These blocks therefore run only when outside code writes
        // eneCounter12 to eneCounter15.
        if (eneCounter12 == 3)
        {
            eneCounter12 = 5;

            if (!b_death12)
            {
				enemykilled12 = true;
                Enemy12.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy12.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy12.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy12.gameObject.GetComponent<BoxCollider>().enabled = false;
                Enemy12.gameObject.GetComponent<CharterScript>().enabled = false;
                Enemy12.gameObject.GetComponent<CharacterController>().enabled = false;
                Enemy12.transform.GetComponent<Animation>().CrossFade("death");
                StartCoroutine("enemyDeath12");


                EnemyCount += 1;
				b_death12 = true;
            }
        }
		////////////////////////////////////////////////////////////////////////////////
		if (eneCounter13 == 1)
        {
            Enemy13.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }
        if (eneCounter13 == 2)
        {
            Enemy13.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }

        if (eneCounter13 == 3)
        {
            eneCounter13 = 5;

            if (!b_death13)
            {
				enemykilled13 = true;
                Enemy13.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy13.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy13.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy13.gameObject.GetComponent<BoxCollider>().enabled = false;
                Enemy13.gameObject.GetComponent<CharterScript>().enabled = false;
                Enemy13.gameObject.GetComponent<CharacterController>().enabled = false;
                Enemy13.transform.GetComponent<Animation>().CrossFade("death");
                StartCoroutine("enemyDeath13");


                EnemyCount += 1;
				b_death13 = true;
            }
        }
		////////////////////////////////////////////////////////////////////////////////
		if (eneCounter14 == 1)
        {
            Enemy14.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }
        if (eneCounter14 == 2)
        {
            Enemy14.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }

        if (eneCounter14 == 3)
        {
            eneCounter14 = 5;

            if (!b_death14)
            {
				enemykilled14 = true;
                Enemy14.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy14.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy14.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy14.gameObject.GetComponent<BoxCollider>().enabled = false;
                Enemy14.gameObject.GetComponent<CharterScript>().enabled = false;
                Enemy14.gameObject.GetComponent<CharacterController>().enabled = false;
                Enemy14.transform.GetComponent<Animation>().CrossFade("death");
                StartCoroutine("enemyDeath14");


                EnemyCount += 1;
				b_death14 = true;
            }
        }
		////////////////////////////////////////////////////////////////////////////////
		if (eneCounter15 == 1)
        {
            Enemy15.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }
        if (eneCounter15 == 2)
        {
            Enemy15.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }

        if (eneCounter15 == 3)
        {
            eneCounter15 = 5;

            if (!b_death15)
            {
				enemykilled15 = true;
                Enemy15.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy15.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
                Enemy15.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy15.gameObject.GetComponent<BoxCollider>().enabled = false;
                Enemy15.gameObject.GetComponent<CharterScript>().enabled = false;
                Enemy15.gameObject.GetComponent<CharacterController>().enabled = false;
                Enemy15.transform.GetComponent<Animation>().CrossFade("death");
                StartCoroutine("enemyDeath15");


                EnemyCount += 1;
				b_death15 = true;
            }
        }
        ////////////////////////////////////////////////////////////////////////////////




        Vector3 fwd = raycube.transform.TransformDirection(Vector3.forward * 1.5f);
        // The red debug line uses the 1.5-long scaled direction. Physics.Raycast only takes the
        // direction from it and reaches the 2.0 maximum distance, so the probe extends half a unit
        // past the drawn line.
        Debug.DrawRay(raycube.transform.position + frontoffSets, fwd, Color.red);   //Draw line for debugging
        // Only the nearest collider within 2 units is reported, so an object with another tag in
        // front hides a tagged one behind it. Each pick is set to the hit object when its tag
        // matches and to empty otherwise. An object has one tag, so at most one of the four picks
        // is set in any frame.
        if (Physics.Raycast(raycube.transform.position + frontoffSets, fwd, out hit, 2.0f))
        {
            // Door is reassigned every frame. A press only counts while the hero still faces the
            // door at the instant the button handler runs.
            if (hit.collider.tag == "Door")
            {
                Door = hit.collider.gameObject;
            }
            else
            {
                Door = empty;
            }
            if (hit.collider.tag == "Wall")
            {
                Wall = hit.collider.gameObject;
            }
            else
            {
                Wall = empty;
            }
            if (hit.collider.tag == "DoorKey")
            {
                DoorKey = hit.collider.gameObject;
            }
            else
            {
                DoorKey = empty;
            }
            // The forward enemy pick. The attack coroutines read it about half a second after the
            // press, not at the press itself.
            if (hit.collider.tag == "Enemy")
            {
                Enemy = hit.collider.gameObject;
            }
            else
            {
                Enemy = empty;
            }
        }
        else
        {
            // Nothing within range ahead: all four forward picks are cleared, so a tool or attack
            // arriving this frame finds no front target.
            Enemy = empty;
            Wall = empty;
            Door = empty;
            DoorKey = empty;
        }

        Vector3 right = raycube.transform.TransformDirection(Vector3.right * 1.5f);
        Debug.DrawRay(raycube.transform.position + rightoffSets, right, Color.red);
        // The side rays only look for enemies. They feed Enemy_2 from the right and Enemy_3 from
        // the left, so an attack can land on an enemy standing beside the hero while the forward
        // ray sees something else.
        if (Physics.Raycast(raycube.transform.position + rightoffSets, right, out righthit, 2.0f))
        {
            if (righthit.collider.tag == "Enemy")
            {

                Enemy_2 = righthit.collider.gameObject;
            }
            else
            {
                Enemy_2 = empty;
            }
        }
        else
        {
            Enemy_2 = empty;
        }


        // Left probe, built like the right one. Any collider other than an Enemy, or no hit at
        // all, leaves Enemy_3 empty.
        Vector3 left = raycube.transform.TransformDirection(Vector3.left * 1.5f);
        Debug.DrawRay(raycube.transform.position + leftoffSets, left, Color.red);
        if (Physics.Raycast(raycube.transform.position + leftoffSets, left, out lefthit, 2.0f))
        {
            if (lefthit.collider.tag == "Enemy")
            {

                Enemy_3 = lefthit.collider.gameObject;
            }
            else
            {
                Enemy_3 = empty;
            }
        }
        else
        {
            Enemy_3 = empty;
        }


        




	
	}
    
  
	  /// <summary>
	  /// CharacterController contact callback. It fires for each contact while the hero is moving,
	  /// so the same item may be touched across several frames. Each pickup deactivates the touched
	  /// object, which stops further contacts with it. Items are matched by object name within each
	  /// scene index, and the same name does different things in different scenes. Scenes 14 and 17
	  /// have no branch, so touching items there does nothing here.
	  /// </summary>
	  void OnControllerColliderHit(ControllerColliderHit hit) 
		{
				   if (Application.loadedLevel == 3)
            {
                // In scene 3, collecting the rod ends the level at once. The stick model is shown,
                // but its button is not.
                if (hit.collider.name == "Rod")
                {
                    MainCamera.GetComponent<RodItem>().enabled = false;
                    // PlayOneShot plays its argument without replacing a sound already playing.
                    // Rapid pickups and hits therefore overlap rather than cut each other off; the
                    // clip assignment before it does not affect that.
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    // Deactivating the item stops further contacts with it. The object stays in
                    // the scene, inactive, and is not destroyed.
                    hit.gameObject.SetActive(false);
					stick.SetActive(true);
				    // Also started by name. Touching a second completing item would start a second
				    // copy of the sequence.
				    StartCoroutine("lvlcomplete");

                }


            }
		
		        if (Application.loadedLevel == 4)
            {
                // In scene 4 the rod gives the stick and its button. Cash then hides the stick and
                // completes the level.
                if (hit.collider.name == "Rod")
                {
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    stick.SetActive(true);
                    stickbtn.SetActive(true);
                }
                if (hit.collider.name == "cash")
                {
                    MainCamera.GetComponent<CashItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    stick.SetActive(false);
                    StartCoroutine("lvlcomplete");

                }
            }
		    
			if (Application.loadedLevel == 5)
            {
                // In scene 5 the hammer and the rod swap each other out. Picking the rod hides the
                // hammer and its button, so only one tool is held. Cash completes the level.
                if (hit.collider.name == "Hammer")
                {
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    hammer.SetActive(true);
                    hammerbtn.SetActive(true);
                  
                }
                if (hit.collider.name == "Rod")
                {
                    MainCamera.GetComponent<RodItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    stick.SetActive(true);
                    stickbtn.SetActive(true);
                    hammer.SetActive(false);
                    hammerbtn.SetActive(false);

                }
                if (hit.collider.name == "cash")
                {
                    MainCamera.GetComponent<CashItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    StartCoroutine("lvlcomplete");

                }
            }
		    
			if (Application.loadedLevel == 6)
            {
                // In scene 6 the key enables the key button for unlocking, and cash completes the
                // level.
                if (hit.collider.name == "Key")
                {
                    MainCamera.GetComponent<KeyItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    Key.SetActive(true);
                    keybtn.SetActive(true);
                   
                }
                if (hit.collider.name == "cash")
                {
                    MainCamera.GetComponent<CashItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    StartCoroutine("lvlcomplete");
                }
            }
		    
			if (Application.loadedLevel == 7)
            {
                if (hit.collider.name == "Rod")
                {
                    MainCamera.GetComponent<RodItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    stick.SetActive(true);
                    stickbtn.SetActive(true);


                }

                // In scene 7 the key replaces the stick: the stick and its button hide, and the
                // key and its button appear. Cash then ends the level.
                if (hit.collider.name == "Key")
                {
                    MainCamera.GetComponent<KeyItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    stick.SetActive(false);
                    stickbtn.SetActive(false);
                    Key.SetActive(true);
                    keybtn.SetActive(true);

                }
                if (hit.collider.name == "cash")
                {
                    MainCamera.GetComponent<CashItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    StartCoroutine("lvlcomplete");

                }

            }
				if (Application.loadedLevel == 8)
            {
                // In scene 8 the HammerItem script is turned off at pickup. WallBreak turns it
                // back on after a wall breaks in this scene. Cash completes the level.
                if (hit.collider.name == "Hammer")
                {
                    MainCamera.GetComponent<HammerItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    hammer.SetActive(true);
                    hammerbtn.SetActive(true);
                   

                }


                if (hit.collider.name == "cash")
                {
                    MainCamera.GetComponent<CashItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    StartCoroutine("lvlcomplete");

                }
            }
		
		        // Scene 9 is a chain: Rod, then Key, then Rod 2, then Key 2. Each step swaps which
		        // tool is shown.
		        if (Application.loadedLevel == 9)
            {
                if (hit.collider.name == "Rod")
                {
                    MainCamera.GetComponent<RodItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    stick.SetActive(true);
                    stickbtn.SetActive(true);

                }

               

                if (hit.collider.name == "Key")
                {
                    // Picking the first key switches the camera's RodItem script back on and drops
                    // the stick. Picking Rod 2 turns KeyItem back on and drops the key.
                    MainCamera.GetComponent<RodItem>().enabled = true;
                    MainCamera.GetComponent<KeyItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    stick.SetActive(false);
                    stickbtn.SetActive(false);
                    Key.SetActive(true);
                    keybtn.SetActive(true);
                    

                }

                if (hit.collider.name == "Rod 2")
                {
                    MainCamera.GetComponent<RodItem>().enabled = false;
                    MainCamera.GetComponent<KeyItem>().enabled = true;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    stick.SetActive(true);
                    stickbtn.SetActive(true);
                    keybtn.SetActive(false);
                    Key.SetActive(false);

                }



                // Key 2 is the last link: it completes scene 9, showing the key model but not the
                // key button.
                if (hit.collider.name == "Key 2")
                {
                    MainCamera.GetComponent<KeyItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    stick.SetActive(false);
                    Key.SetActive(true);
                    StartCoroutine("lvlcomplete");

                }
            }
		
				        // In scene 10 the hammer also hides the key button. Cash completes the
				        // level.
				        if (Application.loadedLevel == 10)
            {
                if (hit.collider.name == "Hammer")
                {
                    MainCamera.GetComponent<HammerItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    hammer.SetActive(true);
                    hammerbtn.SetActive(true);
                    keybtn.SetActive(false);
                }



                if (hit.collider.name == "cash")
                {
                    MainCamera.GetComponent<CashItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    StartCoroutine("lvlcomplete");

                }
            }
		
		
		        if (Application.loadedLevel == 11)
            {
                if (hit.collider.name == "Rod")
                {
                    MainCamera.GetComponent<RodItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    stick.SetActive(true);
                    stickbtn.SetActive(true);

                }

                if (hit.collider.name == "Key")
                {
                    MainCamera.GetComponent<KeyItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    stick.SetActive(false);
                    stickbtn.SetActive(false);
                    Key.SetActive(true);
                    keybtn.SetActive(true);

                }
                // In scene 11 the hammer is the completing pickup. It also hides the key and its
                // button.
                if (hit.collider.name == "Hammer")
                {
                    MainCamera.GetComponent<HammerItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    hammer.SetActive(true);
                    hammerbtn.SetActive(true);
                    keybtn.SetActive(false);
                    Key.SetActive(false);
                    StartCoroutine("lvlcomplete");

                }



            }
		
		
		        // In scene 12 the rod completes the level on its own, so the stick button never
		        // appears.
		        if (Application.loadedLevel == 12)
		{
                if (hit.collider.name == "Rod")
            {
                MainCamera.GetComponent<RodItem>().enabled = false;
                GetComponent<AudioSource>().clip = collectionsound;
                GetComponent<AudioSource>().PlayOneShot(collectionsound);
                hit.gameObject.SetActive(false);
                stick.SetActive(true);
               
                StartCoroutine("lvlcomplete");

            }

		}
		    
			
			       	// In scene 13 the rod and the hammer swap each other out, and the key
			       	// completes the level.
			       	if (Application.loadedLevel == 13)
            {
                if (hit.collider.name == "Rod")
                {
                    MainCamera.GetComponent<RodItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    stick.SetActive(true);
                    stickbtn.SetActive(true);
                    hammer.SetActive(false);
                    hammerbtn.SetActive(false);
                }

                if (hit.collider.name == "Hammer")
                {
                    MainCamera.GetComponent<HammerItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    hammer.SetActive(true);
                    hammerbtn.SetActive(true);
                    stickbtn.SetActive(false);
                    stick.SetActive(false);
                }

                if (hit.collider.name == "Key")
                {
                    MainCamera.GetComponent<KeyItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    stick.SetActive(false);
                    Key.SetActive(true);
                    StartCoroutine("lvlcomplete");

                }
            }
		
		        // In scene 15 the hammer and the key swap each other out. No pickup in this branch
		        // starts lvlcomplete.
		        if (Application.loadedLevel == 15)
            {
                if (hit.collider.name == "Hammer")
                {
                    MainCamera.GetComponent<HammerItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    hammer.SetActive(true);
                    hammerbtn.SetActive(true);
                    Key.SetActive(false);
                }

                if (hit.collider.name == "Key")
                {
                    MainCamera.GetComponent<KeyItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    hammerbtn.SetActive(false);
                    hammer.SetActive(false);
                    Key.SetActive(true);
                    keybtn.SetActive(true);

                }


            }

		
		        // Scene 16 only handles the key, which shows the key model and button.
		        if (Application.loadedLevel == 16)
            {
              
                if (hit.collider.name == "Key")
                {
                    MainCamera.GetComponent<KeyItem>().enabled = false;
                    GetComponent<AudioSource>().clip = collectionsound;
                    GetComponent<AudioSource>().PlayOneShot(collectionsound);
                    hit.gameObject.SetActive(false);
                    Key.SetActive(true);
                    keybtn.SetActive(true);
                    
                }

                
            }

		
		}


	  /// <summary>
	  /// Hides the punch and kick buttons and starts "punching", which shows both again when it
	  /// finishes. This keeps a second attack from starting while one is running. Every counter
	  /// value reaches the same SetActive call.
	  /// </summary>
	  public void punchButton()
	  {
          aniControl = true;
          print("PunchPress");

        // The coroutine is started before the buttons are hidden, but its first step waits 0.01
        // seconds. The hiding below therefore always happens before any of its effects.
        StartCoroutine("punching");
        GetComponent<AudioSource>().clip = hitsound2;
        GetComponent<AudioSource>().PlayOneShot(hitsound2);
		if(punchcounter == 0)
		{punchBtn.SetActive(false);}
        if (punchcounter == 1)
        { punchBtn.SetActive(false); }
        if (punchcounter == 2)
        { punchBtn.SetActive(false); }
        if (punchcounter == 3)
        { punchBtn.SetActive(false); }
        if (punchcounter == 4)
        { punchBtn.SetActive(false); }
        if (punchcounter == 5)
        { punchBtn.SetActive(false); }


        if (kickcounter == 0)
        { kickbtn.SetActive(false); }
        if (kickcounter == 1)
        { kickbtn.SetActive(false); }
        if (kickcounter == 2)
        { kickbtn.SetActive(false); }
        if (kickcounter == 3)
        { kickbtn.SetActive(false); }
        if (kickcounter == 4)
        { kickbtn.SetActive(false); }


	
	
	}

	  /// <summary>
	  /// Kick counterpart of punchButton. It hides both attack buttons for every counter value that
	  /// punching and kicking keep (punch 0 to 5, kick 0 to 4), and kicking shows them again.
	  /// </summary>
	  public void kickButton()
	  {
          aniControl = true;
          StartCoroutine("kicking");
          GetComponent<AudioSource>().clip = hitsound2;
          GetComponent<AudioSource>().PlayOneShot(hitsound2);
          print("KickPress");

        if (punchcounter == 0)
        { punchBtn.SetActive(false); }
        if (punchcounter == 1)
        { punchBtn.SetActive(false); }
        if (punchcounter == 2)
        { punchBtn.SetActive(false); }
        if (punchcounter == 3)
        { punchBtn.SetActive(false); }
        if (punchcounter == 4)
        { punchBtn.SetActive(false); }
        if (punchcounter == 5)
        { punchBtn.SetActive(false); }


        if (kickcounter == 0)
        { kickbtn.SetActive(false); }
        if (kickcounter == 1)
        { kickbtn.SetActive(false); }
        if (kickcounter == 2)
        { kickbtn.SetActive(false); }
        if (kickcounter == 3)
        { kickbtn.SetActive(false); }
        if (kickcounter == 4)
        { kickbtn.SetActive(false); }

	}

	  /// <summary>
	  /// A press always plays the cut animation and advances stickcounter. It adds to doorfall only
	  /// while the forward ray holds a Door that frame. doorfall is not tied to one door, so a
	  /// landed hit on each of two doors also reaches 2. Example: two presses while facing one door
	  /// raise doorfall to 1 and then 2, and the Sticking run for the second press drops the door.
	  /// </summary>
	  public void stickButton()
	  {
          aniControl = true;
          print("PunchPress");
        if (Door != empty)
        {
            // The spark is spawned at sparkpos with its rotation, only on a landed press.
            sparkclone = (GameObject)Instantiate(spark, sparkpos.transform.position, sparkpos.transform.rotation);
            GetComponent<AudioSource>().clip = rodsound;
            GetComponent<AudioSource>().PlayOneShot(rodsound);
            doorfall++;
        }
            print("Doorfall " + doorfall);
            StartCoroutine("Sticking");
            // The delayed destroy acts on the current sparkclone reference. On a landed press that
            // is the spark just spawned.
            Destroy(sparkclone, 2);
            // stickcounter only takes 0 to 2, so the button is hidden on every press. Sticking
            // shows it again after its final wait.
            if (stickcounter == 0)
            { stickbtn.SetActive(false); }
            if (stickcounter == 1)
            { stickbtn.SetActive(false); }
            if (stickcounter == 2)
            { stickbtn.SetActive(false); }
		


	  }

	  /// <summary>
	  /// Same scheme as stickButton, for walls. A press counts only while the forward ray holds a
	  /// Wall, and the second counted press makes WallBreak knock the wall down.
	  /// </summary>
	  public void HammerButton()
	  {
            aniControl = true;
            print("Hammer");
            if(Wall != empty)
            {
                GetComponent<AudioSource>().clip = hammersound;
                GetComponent<AudioSource>().PlayOneShot(hammersound);
                wallfall++;
            }
            StartCoroutine("WallBreak");
            if(hammercounter == 0)
            {
            hammerbtn.SetActive(false);
            }
            if(hammercounter == 1)
            {
				hammerbtn.SetActive(false);
			}
            if(hammercounter == 2)
            {
				hammerbtn.SetActive(false);
			}

	}
	  
	  
	  
	  
	  /// <summary>
	  /// A single landed press is enough: DoorKey is picked, unlock becomes 1, and Unlocking turns
	  /// the lock on that same press. Presses with no DoorKey in front still play the animation and
	  /// hide the button, but leave unlock unchanged.
	  /// </summary>
	  public void KeyButton()
	  {
            aniControl = true;
            print("Door Unlocked = " + unlock);
            if (DoorKey != empty)
            {
                GetComponent<AudioSource>().clip = doorunlocksound;
                GetComponent<AudioSource>().PlayOneShot(doorunlocksound);
                unlock++;
            }
            StartCoroutine("Unlocking");
            if(doorkeys == 0)
            {
				keybtn.SetActive(false);
			}
            if(doorkeys == 1)
            {
				keybtn.SetActive(false);
			}


	}

    /// <summary>
    /// Plays the cut animation for one stick press and drops the door on the second landed hit. It
    /// then waits 0.6 seconds before idling and showing the stick button again. The first
    /// 0.01-second wait lets stickButton finish hiding the button before anything here runs.
    /// </summary>
    IEnumerator Sticking()
    {

        yield return new WaitForSeconds(0.01f);
        print("Door Cut = " + stickcounter);
        if (stickcounter == 0)
        {
            transform.GetComponent<Animation>().CrossFade("cuting");
        }
        if (stickcounter == 1)
        {
            transform.GetComponent<Animation>().CrossFade("cuting");
        }
        if (stickcounter == 2)
        {
            transform.GetComponent<Animation>().CrossFade("cuting");
        }


        // Second landed hit on a targeted door. The counter is cleared before the 0.4 s wait, so
        // presses during the wait start a new count. After the wait, a Rigidbody is added and the
        // door is pushed 50 along the hero's forward so it falls away. The door targeted before
        // the wait is kept, since Update clears Door once the hero moves or turns.
        if (doorfall == 2)
        {
            if (Door != empty)
            {
                GameObject door = Door;
                doorfall = 0;
                transform.GetComponent<Animation>().CrossFade("cuting");
                yield return new WaitForSeconds(0.4f);
                door.AddComponent<Rigidbody>();
                door.GetComponent<Rigidbody>().AddForce(transform.forward * 50);
                door.tag = "Door";

            }
        }
        // Cycles 0, 1, 2 and back to 0, staying within the values the branches above and below
        // cover.
        stickcounter++;
        if (stickcounter >= 3)
        {
            stickcounter = 0;
        }
        // Example timing: a press that does not drop the door takes 0.01 + 0.6 seconds before the
        // button returns. A press that drops the door adds the 0.4-second wait, about 1.01 seconds
        // in all.
        yield return new WaitForSeconds(0.6f);
        transform.GetComponent<Animation>().CrossFade("idle");
        if (stickcounter == 0)
        { stickbtn.SetActive(true); }
        if (stickcounter == 1)
        { stickbtn.SetActive(true); }
        if (stickcounter == 2)
        { stickbtn.SetActive(true); }



    }
    /// <summary>
    /// Hammer counterpart of Sticking, using the punch clip. On the second landed hit it gives the
    /// wall and its first three children rigidbodies and pushes them along the hero's forward. It
    /// then shows the wallbreak effect and, in scene 8, marks the wall as broken and turns
    /// HammerItem back on. The wall must have at least three children.
    /// </summary>
    IEnumerator WallBreak()
    {

        yield return new WaitForSeconds(0.01f);
        if (hammercounter == 0)
        {
            transform.GetComponent<Animation>().CrossFade("punch");
        }

        if (hammercounter == 1)
        {
            transform.GetComponent<Animation>().CrossFade("punch");
        }
        if (hammercounter == 2)
        {
            transform.GetComponent<Animation>().CrossFade("punch");
        }

        if (wallfall == 2)
        {
            if (Wall != empty)
            {
                // Copied before the waits for the same reason as the door in Sticking: Update may
                // clear Wall while this coroutine sleeps.
                GameObject wall = Wall;
                wallfall = 0;
                transform.GetComponent<Animation>().CrossFade("punch");
                yield return new WaitForSeconds(0.4f);
                wall.AddComponent<Rigidbody>();
                // The wall body gets a force of 120 and each child 150, both along the hero's
                // facing at that moment. The children get their own BoxCollider so they collide
                // once they can move.
                wall.GetComponent<Rigidbody>().AddForce(transform.forward * 120);
                wall.transform.GetChild(0).gameObject.AddComponent<Rigidbody>();
                wall.transform.GetChild(0).gameObject.AddComponent<BoxCollider>();
                wall.transform.GetChild(0).gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 150);
                wall.transform.GetChild(1).gameObject.AddComponent<Rigidbody>();
                wall.transform.GetChild(1).gameObject.AddComponent<BoxCollider>();
                wall.transform.GetChild(1).gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 150);
                wall.transform.GetChild(2).gameObject.AddComponent<Rigidbody>();
                wall.transform.GetChild(2).gameObject.AddComponent<BoxCollider>();
                wall.transform.GetChild(2).gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 150);
                wall.tag = "Wall";
                yield return new WaitForSeconds(0.4f);
                // The effect is shown 0.4 seconds after the push and hidden 1.2 seconds later.
                wallbreak.SetActive(true);
                yield return new WaitForSeconds(1.2f);
                wallbreak.SetActive(false);
                // Scene 8 only: this records the break in the public wallcounter and turns the
                // camera's HammerItem script back on.
                if (Application.loadedLevel == 8)
                {
                    wallcounter = 1;
                    MainCamera.GetComponent<HammerItem>().enabled = true;
                }

            }
        }

        hammercounter++;
        if (hammercounter >= 3)
        {
            hammercounter = 0;
        }
        // Example timing: a breaking hit takes 0.01 + 0.4 + 0.4 + 1.2 + 0.4 = 2.41 seconds before
        // the hammer button returns, and a plain swing takes 0.41 seconds. The button stays hidden
        // the whole time, so two runs of WallBreak do not overlap.
        yield return new WaitForSeconds(0.4f);
        if (hammercounter == 0)
        {
            hammerbtn.SetActive(true);
        }
        if (hammercounter == 1)
        {
            hammerbtn.SetActive(true);
        }
        if (hammercounter == 2)
        {
            hammerbtn.SetActive(true);
        }

    }
    /// <summary>
    /// Plays the cut animation for one key press. When that press landed (unlock is 1), it resets
    /// unlock and turns the targeted lock 50 degrees about its own vertical axis after 0.2 seconds.
    /// doorkeys cycles 0 and 1, and the key button returns after 0.4 seconds: 0.61 seconds in all
    /// on a landed press.
    /// </summary>
    IEnumerator Unlocking()
    {

        yield return new WaitForSeconds(0.01f);
        print("Unlock  = " + unlock);
        if (doorkeys == 0)
        {
            transform.GetComponent<Animation>().CrossFade("cuting");
        }
        if (doorkeys == 1)
        {
            transform.GetComponent<Animation>().CrossFade("cuting");
        }

        if (unlock == 1)
        {
            if (DoorKey != empty)
            {
                // Copied before the wait so that Update clearing DoorKey does not change which
                // lock turns.
                GameObject doorKey = DoorKey;
                unlock = 0;
                transform.GetComponent<Animation>().CrossFade("cuting");
                yield return new WaitForSeconds(0.2f);
                doorKey.transform.Rotate(0, 50, 0);
                doorKey.tag = "DoorKey";
            }
        }
        doorkeys++;
        if (doorkeys >= 2)
        {
            doorkeys = 0;
        }
        yield return new WaitForSeconds(0.4f);
        transform.GetComponent<Animation>().CrossFade("idle");
        if (doorkeys == 0)
        {
            keybtn.SetActive(true);
        }
        if (doorkeys == 1)
        {
            keybtn.SetActive(true);
        }

    }

    
    

  
	/// <summary>
	/// Plays one punch, then after 0.5 seconds applies it to every enemy 1 to 11 that still exists
	/// and is held by any of the three ray picks. Each match is turned toward, shown its hit clip,
	/// flagged through its attack script's static firstattack where set, and after 0.3 seconds
	/// counted as one more hit. The picks are read after the wait, so they reflect what the hero
	/// faces then, not at the press.
	/// </summary>
	IEnumerator punching()
	{

        yield return new WaitForSeconds(0.01f);
        if (punchcounter == 0)
        {
            transform.GetComponent<Animation>().CrossFade("punch");
            anim = transform.GetComponent<Animation>();
        }

        if (punchcounter == 1)
        {
            transform.GetComponent<Animation>().CrossFade("punch");
            anim = transform.GetComponent<Animation>();
        }
        if (punchcounter == 2)
        {
            transform.GetComponent<Animation>().CrossFade("punch");
            anim = transform.GetComponent<Animation>();
        }
        if (punchcounter == 3)
        {
            transform.GetComponent<Animation>().CrossFade("punch");
            anim = transform.GetComponent<Animation>();
        }
        if (punchcounter == 4)
        {
            transform.GetComponent<Animation>().CrossFade("punch");
            anim = transform.GetComponent<Animation>();
        }
        if (punchcounter == 5)
        {
            transform.GetComponent<Animation>().CrossFade("punch");
            anim = transform.GetComponent<Animation>();
        }
        punchcounter++;
        // Every branch above assigns anim, and together they cover all values punchcounter can
        // hold at that point (0 to 5). The punch clip then plays at 1.5 times its normal speed.
        anim["punch"].speed = 1.5f;
        yield return new WaitForSeconds(0.5f);
        // The counter reads 1 to 6 during the wait and wraps afterwards. Example: the sixth punch
        // leaves 6, which is reset to 0 before the buttons are shown again.
        if (punchcounter >= 6)
		{punchcounter = 0;}
	
		print("punchCounter" + punchcounter);
        // Unity's object test is false once enemyDeath1 has destroyed the enemy, so destroyed
        // enemies are skipped instead of failing.
        if (Enemy1)
        {
            // An enemy seen by two rays at once still takes only one hit, because the three
            // comparisons are combined with or.
            if (Enemy == Enemy1 || Enemy_2 == Enemy1 || Enemy_3 == Enemy1)
            {
                transform.LookAt(Enemy1.transform.position);
                Enemy1.transform.GetComponent<Animation>().CrossFade("hit");
                // The static flag on the enemy's attack script is set on every landed hit, not
                // only the first one.
                attacking.firstattack = true;
                yield return new WaitForSeconds(0.3f);
                Enemy1.transform.GetComponent<Animation>().CrossFade("idle");
                // The hit is counted only after the 0.3-second hit animation, so Update shows the
                // damage on the frame after that. Several matching enemies are handled one after
                // another, each with its own 0.3 seconds.
                eneCounter1++;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }

        }

        if (Enemy2)
        {
            if (Enemy == Enemy2 || Enemy_2 == Enemy2 || Enemy_3 == Enemy2)
            {
                transform.LookAt(Enemy2.transform.position);
                Enemy2.transform.GetComponent<Animation>().CrossFade("hit");
                attacking2.firstattack = true;
                yield return new WaitForSeconds(0.3f);
                Enemy2.transform.GetComponent<Animation>().CrossFade("idle");
                eneCounter2++;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
        }


        if (Enemy3)
        {
            if (Enemy == Enemy3 || Enemy_2 == Enemy3 || Enemy_3 == Enemy3)
            {
                transform.LookAt(Enemy3.transform.position);
                Enemy3.transform.GetComponent<Animation>().CrossFade("hit");
                attacking3.firstattack = true;
                yield return new WaitForSeconds(0.3f);
                Enemy3.transform.GetComponent<Animation>().CrossFade("idle");
                eneCounter3++;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
        }

        if (Enemy4)
        {
            if (Enemy == Enemy4 || Enemy_2 == Enemy4 || Enemy_3 == Enemy4)
            {
                transform.LookAt(Enemy4.transform.position);
                Enemy4.transform.GetComponent<Animation>().CrossFade("hit");
                attacking4.firstattack = true;
                yield return new WaitForSeconds(0.3f);
                Enemy4.transform.GetComponent<Animation>().CrossFade("idle");
                eneCounter4++;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
        }


        if (Enemy5)
        {
            if (Enemy == Enemy5 || Enemy_2 == Enemy5 || Enemy_3 == Enemy5)
            {
                transform.LookAt(Enemy5.transform.position);
                Enemy5.transform.GetComponent<Animation>().CrossFade("hit");
                attacking5.firstattack = true;
                yield return new WaitForSeconds(0.3f);
                Enemy5.transform.GetComponent<Animation>().CrossFade("idle");
                eneCounter5++;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
        }

        if (Enemy6)
        {
            if (Enemy == Enemy6 || Enemy_2 == Enemy6 || Enemy_3 == Enemy6)
            {
                transform.LookAt(Enemy6.transform.position);
                Enemy6.transform.GetComponent<Animation>().CrossFade("hit");
                attacking6.firstattack = true;
                yield return new WaitForSeconds(0.3f);
                Enemy6.transform.GetComponent<Animation>().CrossFade("idle");
                eneCounter6++;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
        }


        if (Enemy7)
        {
            if (Enemy == Enemy7 || Enemy_2 == Enemy7 || Enemy_3 == Enemy7)
            {
                transform.LookAt(Enemy7.transform.position);
                Enemy7.transform.GetComponent<Animation>().CrossFade("hit");
                attacking7.firstattack = true;
                yield return new WaitForSeconds(0.3f);
                Enemy7.transform.GetComponent<Animation>().CrossFade("idle");
                eneCounter7++;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
        }

        if (Enemy8)
        {
            if (Enemy == Enemy8 || Enemy_2 == Enemy8 || Enemy_3 == Enemy8)
            {
                transform.LookAt(Enemy8.transform.position);
                Enemy8.transform.GetComponent<Animation>().CrossFade("hit");
                attacking8.firstattack = true;
                yield return new WaitForSeconds(0.3f);
                Enemy8.transform.GetComponent<Animation>().CrossFade("idle");
                eneCounter8++;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
        }


        if (Enemy9)
        {
            if (Enemy == Enemy9 || Enemy_2 == Enemy9 || Enemy_3 == Enemy9)
            {
                transform.LookAt(Enemy9.transform.position);
                Enemy9.transform.GetComponent<Animation>().CrossFade("hit");
                attacking9.firstattack = true;
                yield return new WaitForSeconds(0.3f);
                Enemy9.transform.GetComponent<Animation>().CrossFade("idle");
                eneCounter9++;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
        }

        if (Enemy10)
        {
            if (Enemy == Enemy10 || Enemy_2 == Enemy10 || Enemy_3 == Enemy10)
            {
                transform.LookAt(Enemy10.transform.position);
                Enemy10.transform.GetComponent<Animation>().CrossFade("hit");
                yield return new WaitForSeconds(0.3f);
                Enemy10.transform.GetComponent<Animation>().CrossFade("idle");
                eneCounter10++;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
        }

        if (Enemy11)
        {
            if (Enemy == Enemy11 || Enemy_2 == Enemy11 || Enemy_3 == Enemy11)
            {
                transform.LookAt(Enemy11.transform.position);
                Enemy11.transform.GetComponent<Animation>().CrossFade("hit");
                attacking11.firstattack = true;
                yield return new WaitForSeconds(0.3f);
                Enemy11.transform.GetComponent<Animation>().CrossFade("idle");
                eneCounter11++;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
        }




        // Shows both attack buttons again. The punch counter is now 0 to 5 and the kick counter 0
        // to 4, so exactly one branch in each group fires.
        if (punchcounter == 0)
        { punchBtn.SetActive(true); }
        if (punchcounter == 1)
        { punchBtn.SetActive(true); }
        if (punchcounter == 2)
        { punchBtn.SetActive(true); }
        if (punchcounter == 3)
        { punchBtn.SetActive(true); }
        if (punchcounter == 4)
        { punchBtn.SetActive(true); }
        if (punchcounter == 5)
        { punchBtn.SetActive(true); }


        if (kickcounter == 0)
        { kickbtn.SetActive(true); }
        if (kickcounter == 1)
        { kickbtn.SetActive(true); }
        if (kickcounter == 2)
        { kickbtn.SetActive(true); }
        if (kickcounter == 3)
        { kickbtn.SetActive(true); }
        if (kickcounter == 4)
        { kickbtn.SetActive(true); }



		// After another 0.35 seconds, SetTar is sent up the camera's hierarchy unless the kill
		// goal has been met. Example: a punch with no target takes 0.01 + 0.5 + 0.35 = 0.86
		// seconds, and each enemy hit adds 0.3.
		yield return new WaitForSeconds(0.35f);
		if (!b_lvlComplete)
        {
			MainCamera.SendMessageUpwards("SetTar");
		} 
    }


	/// <summary>
	/// Kick version of punching: the kick clip at 1.5 speed, a counter that wraps at 5, and the
	/// same pass over enemies 1 to 11. Enemies 3, 4 and 8 hold their hit clip for 0.4 seconds
	/// instead of 0.3. It ends with a 0.28-second wait before the SetTar message.
	/// </summary>
	IEnumerator kicking()
	{

        yield return new WaitForSeconds(0.01f);
        if (kickcounter == 0)
        {
            transform.GetComponent<Animation>().CrossFade("kick");
            anim = transform.GetComponent<Animation>();
        }

        if (kickcounter == 1)
        {
            transform.GetComponent<Animation>().CrossFade("kick");
            anim = transform.GetComponent<Animation>();
        }
        if (kickcounter == 2)
        {
            transform.GetComponent<Animation>().CrossFade("kick");
            anim = transform.GetComponent<Animation>();
        }
        if (kickcounter == 3)
        {
            transform.GetComponent<Animation>().CrossFade("kick");
            anim = transform.GetComponent<Animation>();
        }
        if (kickcounter == 4)
        {
            transform.GetComponent<Animation>().CrossFade("kick");
            anim = transform.GetComponent<Animation>();
        }
        kickcounter++;
        anim["kick"].speed = 1.5f;
        yield return new WaitForSeconds(0.5f);
        // Wraps after the wait, as punching does. Example: the fifth kick leaves 5, which is reset
        // to 0 here.
        if (kickcounter >= 5)
		{kickcounter = 0;}
	
		
		
        if (Enemy1)
        {
            if (Enemy == Enemy1 || Enemy_2 == Enemy1 || Enemy_3 == Enemy1)
            {
                transform.LookAt(Enemy1.transform.position);
                Enemy1.transform.GetComponent<Animation>().CrossFade("hit");
                attacking.firstattack = true;
                yield return new WaitForSeconds(0.3f);
                Enemy1.transform.GetComponent<Animation>().CrossFade("idle");
                eneCounter1++;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
           
        }

        if (Enemy2)
        {
            if (Enemy == Enemy2 || Enemy_2 == Enemy2 || Enemy_3 == Enemy2)
            {
                transform.LookAt(Enemy2.transform.position);
                Enemy2.transform.GetComponent<Animation>().CrossFade("hit");
                attacking2.firstattack = true;
                yield return new WaitForSeconds(0.3f);
                Enemy2.transform.GetComponent<Animation>().CrossFade("idle");
                eneCounter2++;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
        }


        if (Enemy3)
        {
            if (Enemy == Enemy3 || Enemy_2 == Enemy3 || Enemy_3 == Enemy3)
            {
                transform.LookAt(Enemy3.transform.position);
                Enemy3.transform.GetComponent<Animation>().CrossFade("hit");
                attacking3.firstattack = true;
                yield return new WaitForSeconds(0.4f);
                Enemy3.transform.GetComponent<Animation>().CrossFade("idle");
                eneCounter3++;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
        }

        if (Enemy4)
        {
            if (Enemy == Enemy4 || Enemy_2 == Enemy4 || Enemy_3 == Enemy4)
            {
                transform.LookAt(Enemy4.transform.position);
                Enemy4.transform.GetComponent<Animation>().CrossFade("hit");
                attacking4.firstattack = true;
                yield return new WaitForSeconds(0.4f);
                Enemy4.transform.GetComponent<Animation>().CrossFade("idle");
                eneCounter4++;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
        }


        if (Enemy5)
        {
            if (Enemy == Enemy5 || Enemy_2 == Enemy5 || Enemy_3 == Enemy5)
            {
                transform.LookAt(Enemy5.transform.position);
                Enemy5.transform.GetComponent<Animation>().CrossFade("hit");
                attacking5.firstattack = true;
                yield return new WaitForSeconds(0.3f);
                Enemy5.transform.GetComponent<Animation>().CrossFade("idle");
                eneCounter5++;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
        }

        if (Enemy6)
        {
            if (Enemy == Enemy6 || Enemy_2 == Enemy6 || Enemy_3 == Enemy6)
            {
                transform.LookAt(Enemy6.transform.position);
                Enemy6.transform.GetComponent<Animation>().CrossFade("hit");
                attacking6.firstattack = true;
                yield return new WaitForSeconds(0.3f);
                Enemy6.transform.GetComponent<Animation>().CrossFade("idle");
                eneCounter6++;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
        }


        if (Enemy7)
        {
            if (Enemy == Enemy7 || Enemy_2 == Enemy7 || Enemy_3 == Enemy7)
            {
                transform.LookAt(Enemy7.transform.position);
                Enemy7.transform.GetComponent<Animation>().CrossFade("hit");
                attacking7.firstattack = true;
                yield return new WaitForSeconds(0.3f);
                Enemy7.transform.GetComponent<Animation>().CrossFade("idle");
                eneCounter7++;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
        }

        if (Enemy8)
        {
            if (Enemy == Enemy8 || Enemy_2 == Enemy8 || Enemy_3 == Enemy8)
            {
                transform.LookAt(Enemy8.transform.position);
                Enemy8.transform.GetComponent<Animation>().CrossFade("hit");
                attacking8.firstattack = true;
                yield return new WaitForSeconds(0.4f);
                Enemy8.transform.GetComponent<Animation>().CrossFade("idle");
                eneCounter8++;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
        }


        if (Enemy9)
        {
            if (Enemy == Enemy9 || Enemy_2 == Enemy9 || Enemy_3 == Enemy9)
            {
                transform.LookAt(Enemy9.transform.position);
                Enemy9.transform.GetComponent<Animation>().CrossFade("hit");
                attacking9.firstattack = true;
                yield return new WaitForSeconds(0.3f);
                Enemy9.transform.GetComponent<Animation>().CrossFade("idle");
                eneCounter9++;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
        }

        if (Enemy10)
        {
            if (Enemy == Enemy10 || Enemy_2 == Enemy10 || Enemy_3 == Enemy10)
            {
                transform.LookAt(Enemy10.transform.position);
                Enemy10.transform.GetComponent<Animation>().CrossFade("hit");
                yield return new WaitForSeconds(0.3f);
                Enemy10.transform.GetComponent<Animation>().CrossFade("idle");
                eneCounter10++;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
        }

        if (Enemy11)
        {
            if (Enemy == Enemy11 || Enemy_2 == Enemy11 || Enemy_3 == Enemy11)
            {
                transform.LookAt(Enemy11.transform.position);
                Enemy11.transform.GetComponent<Animation>().CrossFade("hit");
                attacking11.firstattack = true;
                yield return new WaitForSeconds(0.3f);
                Enemy11.transform.GetComponent<Animation>().CrossFade("idle");
                eneCounter11++;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
        }




        if (punchcounter == 0)
        { punchBtn.SetActive(true); }
        if (punchcounter == 1)
        { punchBtn.SetActive(true); }
        if (punchcounter == 2)
        { punchBtn.SetActive(true); }
        if (punchcounter == 3)
        { punchBtn.SetActive(true); }
        if (punchcounter == 4)
        { punchBtn.SetActive(true); }
        if (punchcounter == 5)
        { punchBtn.SetActive(true); }


        if (kickcounter == 0)
        { kickbtn.SetActive(true); }
        if (kickcounter == 1)
        { kickbtn.SetActive(true); }
        if (kickcounter == 2)
        { kickbtn.SetActive(true); }
        if (kickcounter == 3)
        { kickbtn.SetActive(true); }
        if (kickcounter == 4)
        { kickbtn.SetActive(true); }
		yield return new WaitForSeconds(0.28f);
		if (!b_lvlComplete)
        {
			MainCamera.SendMessageUpwards("SetTar");
		} 
    }
	
	
	/// <summary>
	/// Removes a dead enemy after a delay so its death clip can play. Delays are 3.5 seconds for
	/// enemies 1, 4 and 21, 2.9 seconds for 2 and 3, 6 seconds for 7, and 5 seconds for 5, 6 and 8
	/// to 16. WaitForSeconds uses scaled time, so once lvlcomplete sets the time scale to 0,
	/// pending removals stop until time resumes.
	/// </summary>
	IEnumerator enemyDeath1()
    {
        yield return new WaitForSeconds(3.5f);
        Destroy(Enemy1);
	}

    IEnumerator enemyDeath21()
    {
        yield return new WaitForSeconds(3.5f);
        Destroy(Enemy21);
    }
    IEnumerator enemyDeath2()
    {
		yield return new WaitForSeconds(2.9f);
        Destroy(Enemy2);
	}
	IEnumerator enemyDeath3()
    {
		yield return new WaitForSeconds(2.9f);
        Destroy(Enemy3);
	}	
	IEnumerator enemyDeath4()
    {
		yield return new WaitForSeconds(3.5f);
        Destroy(Enemy4);
	}
	
	IEnumerator enemyDeath5()
    {
		yield return new WaitForSeconds(5f);
        Destroy(Enemy5);
	}
	IEnumerator enemyDeath6()
    {
		yield return new WaitForSeconds(5f);
        Destroy(Enemy6);
	}
	IEnumerator enemyDeath7()
    {
		yield return new WaitForSeconds(6f);
        Destroy(Enemy7);
	}	
	IEnumerator enemyDeath8()
    {
		yield return new WaitForSeconds(5f);
        Destroy(Enemy8);
	}	
	IEnumerator enemyDeath9()
    {
		yield return new WaitForSeconds(5f);
        Destroy(Enemy9);
	}
	
	IEnumerator enemyDeath10()
    {
		yield return new WaitForSeconds(5f);
        Destroy(Enemy10);
	}
	
	IEnumerator enemyDeath11()
    {
		yield return new WaitForSeconds(5f);
        Destroy(Enemy11);
	}
	IEnumerator enemyDeath12()
    {
		yield return new WaitForSeconds(5f);
        Destroy(Enemy12);
	}
	IEnumerator enemyDeath13()
    {
		yield return new WaitForSeconds(5f);
        Destroy(Enemy13);
	}
	
	IEnumerator enemyDeath14()
	{
		yield return new WaitForSeconds(5f);
        Destroy(Enemy14);
	}
	IEnumerator enemyDeath15()
	{
		yield return new WaitForSeconds(5f);
        Destroy(Enemy15);
	}
	IEnumerator enemyDeath16()
	{
		yield return new WaitForSeconds(5f);
        Destroy(Enemy16);
	}
	/// <summary>
	/// Enemies 17 to 20 play blastsound shortly after their removal starts: after 0.5 seconds for
	/// 17, 19 and 20, and 0.1 seconds for 18. Counting that first wait, 17, 19 and 20 are destroyed
	/// after 6.5 seconds and 18 after 5.1 seconds.
	/// </summary>
	IEnumerator enemyDeath17()
	{
		yield return new WaitForSeconds(0.5f);
        GetComponent<AudioSource>().clip = blastsound;
        GetComponent<AudioSource>().PlayOneShot(blastsound);
        yield return new WaitForSeconds(6f);
        Destroy(Enemy17);
	}
	IEnumerator enemyDeath18()
	{
		yield return new WaitForSeconds(0.1f);
        GetComponent<AudioSource>().clip = blastsound;
        GetComponent<AudioSource>().PlayOneShot(blastsound);
        yield return new WaitForSeconds(5f);
        Destroy(Enemy18);
	}
	IEnumerator enemyDeath19()
	{
		yield return new WaitForSeconds(0.5f);
        GetComponent<AudioSource>().clip = blastsound;
        GetComponent<AudioSource>().PlayOneShot(blastsound);
        yield return new WaitForSeconds(6f);
        Destroy(Enemy19);
	}
	IEnumerator enemyDeath20()
	{
		yield return new WaitForSeconds(0.5f);
        GetComponent<AudioSource>().clip = blastsound;
        GetComponent<AudioSource>().PlayOneShot(blastsound);
        yield return new WaitForSeconds(6f);
        Destroy(Enemy20);
	}
	
	
	/// <summary>
	/// End-of-level sequence, started by the completing pickups. After 0.1 seconds it switches to
	/// cam4, hides the joystick and every action button, idles the hero, hides the hero's child 10,
	/// turns off RadarSystem and sends Lc up the camera hierarchy. Two seconds later it opens the
	/// success dialog and freezes time.
	/// </summary>
	IEnumerator lvlcomplete()
	{
        yield return new WaitForSeconds(0.1f);
        cam4.SetActive(true);
        joystick2.SetActive(false);
        punchBtn.SetActive(false);
        kickbtn.SetActive(false);
        stickbtn.SetActive(false);
        hammerbtn.SetActive(false);
        keybtn.SetActive(false);
        transform.GetComponent<Animation>().CrossFade("idle");
        // The hero must have at least 11 children for this index to exist.
        transform.GetChild(10).gameObject.SetActive(false);
        transform.GetComponent<RadarSystem>().enabled = false;
        MainCamera.SendMessageUpwards("Lc");
        // This wait has to come before the freeze: a WaitForSeconds started after the time scale
        // reaches 0 would not finish until time resumes.
        yield return new WaitForSeconds(2f);
        MainCamera.gameObject.GetComponent<GameDialogs>().Dia_Success();
        // A time scale of 0 also stalls every scaled WaitForSeconds in running coroutines, such as
        // pending enemy removals or buttons waiting to reappear, until the scale is raised again.
        Time.timeScale = 0f;

    }


}
