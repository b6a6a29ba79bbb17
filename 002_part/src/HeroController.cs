/*
 * Drives the player hero in a level-indexed brawler: attacks, taking damage, breaking obstacles,
 * picking up tools and finishing or failing a level. Each frame Update refreshes the Enemy and
 * PoliceMan lists, reveals pickups once the shared KilledEnemyCount passes a per-level threshold,
 * and adds damage to the camera's herohealth while an enemy in range is in its Attack state. The
 * attack methods choose which limb or tool collider is live, and the collision and trigger
 * callbacks use those hits to damage enemies, cut doors, break walls or open locked doors. Static
 * flags set by these hits tell Update when to enable police and enemy AI. Pickups and some door
 * openings start the LevelComplete or LevelFail coroutines, which freeze time after a dialog.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HeroController : MonoBehaviour {

	public GameObject player;
	private Animator animator;
	/// <summary>
	/// Shared hit counter for the single tagged enemy in levels 3, 6 and 13; OnCollisionEnter
	/// lowers it by one per hit, and at 0 the level fails. It is static, so Start puts it back to 3
	/// on every scene load.
	/// </summary>
	public static int lifeenemylevel4 = 3;

	/// <summary>
	/// Both arrays are rebuilt by tag on every Update, so an object destroyed or spawned since the
	/// last frame is picked up on the next one.
	/// </summary>
	public GameObject[] enemies;
	public GameObject[] policemen;
	private GameObject [] Doors;


	/// <summary>
	/// Attack hitboxes, each with a CapsuleCollider. Each attack method enables the collider of the
	/// one it uses and disables the others, so only the current swing can register a contact.
	/// </summary>
	public GameObject rightpunch;
	public GameObject leftpunch;
	public GameObject rightkick;
	public GameObject leftkick;
	/// <summary>
	/// The three tool objects are shown and hidden by the pickups in OnControllerColliderHit. Their
	/// colliders are switched only in the levels where each attack method checks the level index
	/// for them.
	/// </summary>
	public GameObject rodused;
	public GameObject hammerused;
	public GameObject keyused;
	/// <summary>
	/// Static flag set to true by every attack method; this class never sets it back except in
	/// Start.
	/// </summary>
	public static bool aniControl;

	public TextMesh KilledEnemies; 

	public TextMesh CashEarned; 

	/// <summary>
	/// Kill total that gates the pickups, notes and locked doors per level. Within this class it is
	/// only reset in Start and read, never increased.
	/// </summary>
	public static int KilledEnemyCount;

	public static int TotalCash;

	public AudioClip punchsound;
	public AudioClip hitsound;
	public AudioClip cashcollection;



	/// <summary>
	/// Button container whose children are switched by index: child 4 always goes with rodused,
	/// child 5 with hammerused and child 6 with keyused, so reordering the children breaks these
	/// pairings.
	/// </summary>
	public GameObject btns;
	public GameObject pasuebtn;
	public GameObject joysticks;
	public GameObject cashbar;
	public GameObject keybtn;
	public GameObject bloodparticles;
	public GameObject policecardummy; 
	public GameObject map; 
	public GameObject arresteddialouge; 
	public GameObject deathmessage; 

	// All Levels Objects
	public bool isDownEnemiesKilled;
	/// <summary>
	/// Set when the hero lands an Action-state hit on an Enemy in levels 3, 6, 7–11, 13 and 19.
	/// Update uses it to enable the EnemyController on police and enemies and, in some levels, to
	/// start door rotations.
	/// </summary>
	public static bool isRoommateHit;
	public static bool isRodpicked;
	public static bool isHammerPicked;
	public static bool isWallBreaked;
	public GameObject door; 
	public GameObject rod;
	public GameObject spotlightred; 
	public Material newmaterial;
	public Material keymaterial;
	public GameObject sparks; 
	public GameObject sparkspos; 
	public GameObject newmaindoor; 
	public GameObject hammer; 
	public GameObject wallbreak; 
	public GameObject notes; 
	public GameObject loc; 
	/// <summary>
	/// Counts Action-state trigger contacts with a Wall; the second contact breaks the wall and
	/// resets the counter to 0.
	/// </summary>
	public int wallbreakcount;
	public AudioClip wallbreaksound; 
	public AudioClip cuttingsoound; 
	public AudioClip dooropensound; 
	/// <summary>
	/// Level-progress flags read by Update to wake police: isDoorCut in levels 4, 7 and 9,
	/// isDoorOpened in level 10. Being static, they outlive a scene load and are cleared in Start.
	/// </summary>
	public static bool isDoorCut; 
	public static bool isCashPicked; 
	public static bool isDoorOpened; 



	// Use this for initialization
	void Start () {
		// Static fields keep their values across Unity scene loads, so every static flag and
		// counter is reset here; without this a replay would start with doors already cut or walls
		// already broken.
		lifeenemylevel4 = 3;
		isDownEnemiesKilled = false;
		isRoommateHit = false;
		isRodpicked = false;
		isHammerPicked = false;
		isWallBreaked = false;

		KilledEnemyCount = 0;
		TotalCash = 0;
		wallbreakcount = 0;
		aniControl = false;
		// Cached Animator of this object; the methods below look up animators again through
		// GetComponent or GetComponentInParent.
		animator = GetComponent<Animator>();

		isDoorCut = false;
		isCashPicked = false;
		isDoorOpened = false;

	}

	void Update(){

		// Collects every object tagged Door on each frame; the result is only stored in the field.
		Doors = GameObject.FindGameObjectsWithTag("Door");

		// Level 3
		if (Application.loadedLevel == 3){
			// In each level block below, a pickup or note is revealed when the kill count reaches
			// that level's threshold. SetActive(true) is repeated on every later frame, and the
			// null checks let a level leave any of these objects unassigned.
			if(KilledEnemyCount >= 1){
				if(rod)
					rod.SetActive(true);
			}
		}

		// Level 4
		if (Application.loadedLevel == 4){
			if(KilledEnemyCount >= 3){
				if (notes)
					notes.SetActive(true);
			}
		}

		// Level 5
		if (Application.loadedLevel == 5){
			if(KilledEnemyCount >= 3){
				if(rod)
					rod.SetActive(true);
				if (notes)
					notes.SetActive(true);
			}
		}

		// Level 6
		if (Application.loadedLevel == 6){
			if (KilledEnemyCount >= 6){
				if(rod)
					rod.SetActive(true);
				if (notes)
					notes.SetActive(true);
			}
		}

		// Level 7
		if (Application.loadedLevel == 7){
			if (KilledEnemyCount >= 4){
				if(rod)
					rod.SetActive(true);
			}
			// Level 7 has two stages: the rod appears at 4 kills, then the hammer and notes at 10.
			if (KilledEnemyCount >= 10){
				if (hammer)
					hammer.SetActive(true);
				if (notes)
					notes.SetActive(true);
			}
		}

		// Level 8
		if (Application.loadedLevel == 8){
			// Level 8: until 10 kills, a broken wall hides the hammer and its button (child 5).
			// From 10 kills the flag is cleared and both are shown on every frame, so the hammer
			// always comes back.
			if(isWallBreaked == true){
				hammerused.SetActive(false);
				btns.transform.GetChild(5).gameObject.SetActive(false);
			}
			if (KilledEnemyCount >= 10){
				isWallBreaked = false;
				hammerused.SetActive(true);
				btns.transform.GetChild(5).gameObject.SetActive(true);
				if (notes)
					notes.SetActive(true);
			}
		}

		// Level 9
		if (Application.loadedLevel == 9){
			if (KilledEnemyCount >= 5){
				if(door)
					door.SetActive(true);
			}
			if (KilledEnemyCount >= 8){
				if(rod)
					rod.SetActive(true);
			}
			if (KilledEnemyCount >= 12){
				if (notes)
					notes.SetActive(true);
			}
		}

		// Level 10
		if (Application.loadedLevel == 10){
			if(KilledEnemyCount >= 10){
				if (hammer)
					hammer.SetActive(true);
			}
			if (KilledEnemyCount >= 15){
				if (notes)
					notes.SetActive(true);
			}
		}

		// Level 11
		if (Application.loadedLevel == 11){
			if (KilledEnemyCount >= 8){
				if(rod)
					rod.SetActive(true);
			}
			if (KilledEnemyCount >= 12){
				if (wallbreak)
					wallbreak.SetActive(true);
			}
			if (KilledEnemyCount >= 15){
				if (hammer)
					hammer.SetActive(true);
			}
		
		}

		// Level 12
		if (Application.loadedLevel == 12){

			// Level 12: from 10 kills, as long as the rod has not been picked up, the rod, arrest
			// dialog and death message are forced visible on every frame. Picking up the rod sets
			// isRodpicked, which stops this block and lets the dialog stay hidden.
			if (KilledEnemyCount >= 10 && isRodpicked==false){
				if(rod)
					rod.SetActive(true);
				arresteddialouge.SetActive(true);
				deathmessage.SetActive(true);
			}

		}


		// Level 13 
		if (Application.loadedLevel == 13){
			if(KilledEnemyCount >= 7){
				if (hammer)
					hammer.SetActive(true);
				// The rod check sits inside the hammer check, so level 13 shows the hammer at 7
				// kills and adds the rod at 10.
				if(KilledEnemyCount >= 10){
					if(rod)
						rod.SetActive(true);
				}
			}
		}

		// Level 15
		if (Application.loadedLevel == 15){
			if (KilledEnemyCount >= 15){
				if (hammer)
					hammer.SetActive(true);
				if (rod)
					rod.SetActive(true);
			}	
			
		}

		// Level 16
		if (Application.loadedLevel == 16){
			if (KilledEnemyCount >= 15){
				if (rod)
					rod.SetActive(true);
				
			}	

		}

		// Level 17
		if (Application.loadedLevel == 17){
				// The outer check at 17 is covered by the inner one, so the notes appear only at
				// 20 kills.
				if (KilledEnemyCount >= 17){
					if (KilledEnemyCount >= 20){
						if (notes)
							notes.SetActive(true);
			
			}	

		}
		}


		// Level 18
		if (Application.loadedLevel == 18){
			if (KilledEnemyCount >= 15){
				if (rod)
					rod.SetActive(true);
				
			}	
			
		}
		
		// level 19 
		if (Application.loadedLevel == 19){
			if(KilledEnemyCount >= 10){
				if (hammer)
					hammer.SetActive(true);
				// Same nesting as level 13: the hammer appears at 10 kills and the rod at 15.
				if (KilledEnemyCount >= 15){
					if (rod)
						rod.SetActive(true);
				}
			}
		}
		
		
		// Level 20
		if (Application.loadedLevel == 20){
			if (KilledEnemyCount >= 15){
				// Level 20 has no pickup; reaching 15 kills goes straight to the level-complete
				// sequence.
				StartCoroutine("LevelComplete");
				
			}
		}
		
		
		// Level 21
		
		if (Application.loadedLevel == 21){
			if (KilledEnemyCount >= 20){
				if (rod)
					rod.SetActive(true);
				
			}	
			
		}
		

		
		
		// Level 22
		if (Application.loadedLevel == 22){
			if (KilledEnemyCount >= 10){
				if (rod)
					rod.SetActive(true);
			}
		}




		// Mirrors the kill count to the on-screen TextMesh on every frame.
		KilledEnemies.text = KilledEnemyCount.ToString();

		enemies = GameObject.FindGameObjectsWithTag("Enemy");

		// These twenty comparisons cover every index from 3 through 22, so police are only looked
		// up in those scenes; in other scenes the policemen array keeps its earlier contents.
		if (Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 8 || Application.loadedLevel == 9 || Application.loadedLevel == 10 || Application.loadedLevel == 11 
			 || Application.loadedLevel == 12 || Application.loadedLevel == 13 || Application.loadedLevel == 14 || Application.loadedLevel == 15 || Application.loadedLevel == 16 || Application.loadedLevel == 17 || Application.loadedLevel == 18 || Application.loadedLevel == 19 || Application.loadedLevel == 20
			 || Application.loadedLevel == 21 || Application.loadedLevel == 22 ){
			policemen = GameObject.FindGameObjectsWithTag("PoliceMan");
		}



		foreach(GameObject myenemy in enemies){
			// An enemy counts as in range when its distance to the hero is no more than its own
			// NavMeshAgent stopping distance, so each enemy prefab sets its own reach. For
			// example, a stopping distance of 1.5 with the enemy 1.2 units away counts.
			if(Vector3.Distance(myenemy.transform.position,transform.position) <= myenemy.GetComponent<NavMeshAgent>().stoppingDistance){

				// Damage is dealt only while the enemy's base layer is playing the state named
				// Attack. Standing in range is not enough.
				if(myenemy.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Attack") && myenemy != null){
					transform.GetComponentInParent<Animator>().SetBool("isReact",true);


					// herohealth.lifecount grows with damage. Levels 15–22 add half the rate, 0.5
					// per second per attacker. With one attacker at the base rate of 1 per second
					// it takes 50 seconds to reach the 50 checked below; two attackers in range
					// take 25.
					if (Application.loadedLevel == 15 || Application.loadedLevel == 16 || Application.loadedLevel == 17 || Application.loadedLevel == 18
					    || Application.loadedLevel == 19 || Application.loadedLevel == 20 || Application.loadedLevel == 21 || Application.loadedLevel == 22){
						GameObject.FindWithTag("MainCamera").GetComponent<herohealth>().lifecount += 0.5f * Time.deltaTime;	
					}
					else{
						GameObject.FindWithTag("MainCamera").GetComponent<herohealth>().lifecount += 1 * Time.deltaTime;	
					}


					// Spawns the blood effect one unit above the hero's pivot, using the hero's
					// rotation.
					GameObject particle = Instantiate(bloodparticles,new Vector3(transform.position.x,transform.position.y + 1 ,transform.position.z),transform.rotation)as GameObject;
					Destroy(particle,1*Time.deltaTime);
					// Turns on the AudioSource on the enemy's second child; the code only ever
					// enables it.
					myenemy.transform.GetChild(1).GetComponent<AudioSource>().enabled = true;
					transform.GetComponentInParent<Animator>().SetBool("isIdle",false);
					myenemy.GetComponent<Animator>().SetBool("isRun",false);

				}

			}

			// Death needs three things: accumulated damage of at least 50, herohealth.lifeEnd
			// true, and this enemy in its Attack state. The hero is retagged playerdead and loses
			// its capsule collider and CharacterController, so it can no longer move or be hit,
			// and the attacker is forced back to Idle.
			if(GameObject.FindWithTag("MainCamera").GetComponent<herohealth>().lifecount >= 50){
				if(myenemy.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Attack") && herohealth.lifeEnd == true){
					transform.tag = "playerdead";
					transform.GetComponentInParent<Animator>().SetBool("isDead",true);
					transform.GetComponentInParent<Animator>().SetBool("isReact",false);
					transform.GetComponentInParent<Animator>().SetBool("isIdle",false);
					transform.GetComponentInParent<CapsuleCollider>().enabled = false;
					transform.GetComponentInParent<CharacterController>().enabled = false;
					
					myenemy.GetComponent<Animator>().Play("Idle");
					myenemy.GetComponent<Animator>().SetBool("isAttack",false);
					myenemy.GetComponent<Animator>().SetBool("isRun",false);
					myenemy.GetComponent<Animator>().SetBool("isWalk",false);
				}
			}


			// In these levels, enemies' AI stays as configured until the hero first lands a hit
			// (isRoommateHit), after which every enemy's EnemyController is enabled each frame.
			if (Application.loadedLevel == 7 || Application.loadedLevel == 8 || Application.loadedLevel == 9 || Application.loadedLevel == 10 || Application.loadedLevel == 11 || Application.loadedLevel == 19){
				if(isRoommateHit){
					myenemy.GetComponent<EnemyController>().enabled = true;
				}
			}


		}

		if (Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 8 || Application.loadedLevel == 9 || Application.loadedLevel == 10 || Application.loadedLevel == 11 
			|| Application.loadedLevel == 12 || Application.loadedLevel == 13|| Application.loadedLevel == 14 || Application.loadedLevel == 15 || Application.loadedLevel == 16 || Application.loadedLevel == 17 || Application.loadedLevel == 18 || Application.loadedLevel == 19 || Application.loadedLevel == 20
			|| Application.loadedLevel == 21 || Application.loadedLevel == 22){
			// Police get the same range, damage and death handling as enemies, but always at the
			// full rate of 1 per second in every level.
			foreach(GameObject policeman in policemen){
				if(Vector3.Distance(policeman.transform.position,transform.position) <= policeman.GetComponent<NavMeshAgent>().stoppingDistance){
					
					if(policeman.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Attack") && policeman != null){
						transform.GetComponentInParent<Animator>().SetBool("isReact",true);
						transform.GetComponentInParent<Animator>().SetBool("isIdle",false);
						GameObject.FindWithTag("MainCamera").GetComponent<herohealth>().lifecount += 1 * Time.deltaTime;		
						GameObject particle = Instantiate(bloodparticles,new Vector3(transform.position.x,transform.position.y + 1 ,transform.position.z),transform.rotation)as GameObject;
						Destroy(particle,1*Time.deltaTime);
						policeman.transform.GetChild(1).GetComponent<AudioSource>().enabled = true;
						policeman.GetComponent<Animator>().SetBool("isRun",false);
					}
					
				}

				if(GameObject.FindWithTag("MainCamera").GetComponent<herohealth>().lifecount >= 50){
					if(policeman.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Attack") && herohealth.lifeEnd == true){
						transform.tag = "playerdead";
						transform.GetComponentInParent<Animator>().SetBool("isDead",true);
						transform.GetComponentInParent<Animator>().SetBool("isReact",false);
						transform.GetComponentInParent<Animator>().SetBool("isIdle",false);
						transform.GetComponentInParent<CapsuleCollider>().enabled = false;
						transform.GetComponentInParent<CharacterController>().enabled = false;
						
						policeman.GetComponent<Animator>().Play("Idle");
						policeman.GetComponent<Animator>().SetBool("isAttack",false);
						policeman.GetComponent<Animator>().SetBool("isRun",false);
						policeman.GetComponent<Animator>().SetBool("isWalk",false);
					}
				}


				// Each level block below ties a police wake-up to one progress event. In levels 3
				// and 6 it is hitting the roommate, which also starts the door rotating and turns
				// on the red spotlight. These blocks run once per policeman per frame, so they do
				// nothing when no PoliceMan exists.
				if(Application.loadedLevel == 3 || Application.loadedLevel == 6){
					if(isRoommateHit){
						policeman.GetComponent<EnemyController>().enabled = true;
						door.GetComponent<DoorRotate>().enabled = true;
						spotlightred.SetActive(true); 
					}
				}

				// Level 4 police wake only after the rod has cut a door (isDoorCut from
				// OnTriggerEnter).
				if(Application.loadedLevel == 4){
					if(isDoorCut){
						policeman.GetComponent<EnemyController>().enabled = true;
					}
				}

				// Level 5 police wake once a wall has been broken in OnTriggerEnter.
				if(Application.loadedLevel == 5){
					if(isWallBreaked){
						policeman.GetComponent<EnemyController>().enabled = true;
					}
				}

				if(Application.loadedLevel == 7 || Application.loadedLevel == 9){
					if(isDoorCut){
						policeman.GetComponent<EnemyController>().enabled = true;
					}
				}

				// Level 10 police wake when the MDoor2 door has been opened with the key.
				if(Application.loadedLevel == 10){
					if(isDoorOpened){
						policeman.GetComponent<EnemyController>().enabled = true;
						spotlightred.SetActive(true); 
					}
				}

			
				// Level 11 also unlocks both the door and newmaindoor rotations, so both objects
				// must be assigned for this level.
				if(Application.loadedLevel == 11){
					if(isRoommateHit){
						policeman.GetComponent<EnemyController>().enabled = true;
						spotlightred.SetActive(true); 
						door.GetComponent<DoorRotate>().enabled = true;
						newmaindoor.GetComponent<DoorRotate>().enabled = true;
					}
				}
		
				// Level 12 police wake after a wall is broken; level 8 and levels above 12 have no
				// such trigger here.
				if(Application.loadedLevel == 12){
					if(isWallBreaked){
						policeman.GetComponent<EnemyController>().enabled = true;
					}
				}

				


			}
		}


	}


	/// <summary>
	/// First punch: plays Punch 1, clears the react flag and turns the hero toward any enemy or
	/// policeman in range. LookAt is applied for each one in range, so when several qualify the
	/// last one in array order decides the facing.
	/// </summary>
	void punchBtn(){
		aniControl = true;
		transform.GetComponent<Animator>().Play("Punch 1");
		transform.GetComponent<Animator>().SetBool("isReact",false);
		foreach(GameObject myenemy in enemies){
			if(Vector3.Distance(myenemy.transform.position,transform.position) <= myenemy.GetComponent<NavMeshAgent>().stoppingDistance && myenemy != null){
				transform.LookAt(myenemy.transform.position);
				print ("My name");
			}
		}

		if (Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 8 || Application.loadedLevel == 9 || Application.loadedLevel == 10 || Application.loadedLevel == 11 
		    || Application.loadedLevel == 12 || Application.loadedLevel == 13|| Application.loadedLevel == 14 || Application.loadedLevel == 15 || Application.loadedLevel == 16 || Application.loadedLevel == 17 || Application.loadedLevel == 18 || Application.loadedLevel == 19 || Application.loadedLevel == 20
		    || Application.loadedLevel == 21 || Application.loadedLevel == 22){
			foreach(GameObject policeman in policemen){
				if(Vector3.Distance(policeman.transform.position,transform.position) <= policeman.GetComponent<NavMeshAgent>().stoppingDistance && policeman != null){
					transform.LookAt(policeman.transform.position);
				}
			}
		}


		// Only the right-punch collider is live for this swing. The tool colliders are switched
		// off only in the levels that have those tools, because elsewhere rodused, hammerused or
		// keyused may not be assigned.
		rightpunch.GetComponent<CapsuleCollider>().enabled = true;
		leftpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightkick.GetComponent<CapsuleCollider>().enabled = false;
		leftkick.GetComponent<CapsuleCollider>().enabled = false;
		
		if (Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 7){
			rodused.GetComponent<CapsuleCollider>().enabled = false;
		}
		if (Application.loadedLevel == 5 || Application.loadedLevel == 11 || Application.loadedLevel == 14){
			hammerused.GetComponent<CapsuleCollider>().enabled = false;
		}
		if (Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 15){
			keyused.GetComponent<CapsuleCollider>().enabled = false;
		}
		// The punch sound plays from the right-punch object's own AudioSource.
		rightpunch.GetComponent<AudioSource>().PlayOneShot(punchsound);
	}
	
	/// <summary>
	/// Second punch: the same turning logic as punchBtn, with the left-punch collider as the only
	/// live limb hitbox.
	/// </summary>
	void punchBtn2(){
		aniControl = true;
		transform.GetComponent<Animator>().Play("Punch 2");
		transform.GetComponent<Animator>().SetBool("isReact",false);
		foreach(GameObject myenemy in enemies){
			if(Vector3.Distance(myenemy.transform.position,transform.position) <= myenemy.GetComponent<NavMeshAgent>().stoppingDistance && myenemy != null){
				transform.LookAt(myenemy.transform.position);
			}
		}
		
		if (Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 8 || Application.loadedLevel == 9 || Application.loadedLevel == 10 || Application.loadedLevel == 11 
		    || Application.loadedLevel == 12 || Application.loadedLevel == 13 || Application.loadedLevel == 14 || Application.loadedLevel == 15 || Application.loadedLevel == 16 || Application.loadedLevel == 17 || Application.loadedLevel == 18 || Application.loadedLevel == 19 || Application.loadedLevel == 20
		    || Application.loadedLevel == 21 || Application.loadedLevel == 22){
			foreach(GameObject policeman in policemen){
				if(Vector3.Distance(policeman.transform.position,transform.position) <= policeman.GetComponent<NavMeshAgent>().stoppingDistance && policeman != null){
					transform.LookAt(policeman.transform.position);
				}
			}
		}

		leftpunch.GetComponent<CapsuleCollider>().enabled = true;
		rightpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightkick.GetComponent<CapsuleCollider>().enabled = false;
		leftpunch.GetComponent<AudioSource>().PlayOneShot(punchsound);

		if (Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 7){
			rodused.GetComponent<CapsuleCollider>().enabled = false;
		}
		if (Application.loadedLevel == 5 || Application.loadedLevel == 11 || Application.loadedLevel == 14){
			hammerused.GetComponent<CapsuleCollider>().enabled = false;
		}
		if (Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 15){
			keyused.GetComponent<CapsuleCollider>().enabled = false;
		}

		leftkick.GetComponent<CapsuleCollider>().enabled = false;
	}

	/// <summary>
	/// First kick: the right-kick collider is enabled after all others are disabled, so this swing
	/// registers only through the right foot.
	/// </summary>
	void kickBtn(){
		aniControl = true;
		transform.GetComponent<Animator>().Play("Kick 1");
		transform.GetComponent<Animator>().SetBool("isReact",false);
		foreach(GameObject myenemy in enemies){
			if(Vector3.Distance(myenemy.transform.position,transform.position) <= myenemy.GetComponent<NavMeshAgent>().stoppingDistance && myenemy != null){
				transform.LookAt(myenemy.transform.position);
			}
		}
		
		if (Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 8 || Application.loadedLevel == 9 || Application.loadedLevel == 10 || Application.loadedLevel == 11 ||
		    Application.loadedLevel == 12 || Application.loadedLevel == 13 || Application.loadedLevel == 14 || Application.loadedLevel == 15 || Application.loadedLevel == 16 || Application.loadedLevel == 17 || Application.loadedLevel == 18 || Application.loadedLevel == 19 || Application.loadedLevel == 20
		    || Application.loadedLevel == 21 || Application.loadedLevel == 22){
			foreach(GameObject policeman in policemen){
				if(Vector3.Distance(policeman.transform.position,transform.position) <= policeman.GetComponent<NavMeshAgent>().stoppingDistance && policeman != null){
					transform.LookAt(policeman.transform.position);
				}
			}
		}

		leftpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightpunch.GetComponent<CapsuleCollider>().enabled = false;
		if (Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 7){
			rodused.GetComponent<CapsuleCollider>().enabled = false;
		}
		if (Application.loadedLevel == 5 || Application.loadedLevel == 11 || Application.loadedLevel == 14){
			hammerused.GetComponent<CapsuleCollider>().enabled = false;
		}
		if (Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 15){
			keyused.GetComponent<CapsuleCollider>().enabled = false;
		}
		rightkick.GetComponent<CapsuleCollider>().enabled = true;
		rightkick.GetComponent<AudioSource>().PlayOneShot(punchsound);
		leftkick.GetComponent<CapsuleCollider>().enabled = false;
	}
	
	/// <summary>
	/// Second kick: mirrors kickBtn with the left-kick collider live.
	/// </summary>
	void kickBtn2(){
		aniControl = true;
		transform.GetComponent<Animator>().Play("Kick 2");
		transform.GetComponent<Animator>().SetBool("isReact",false);
		foreach(GameObject myenemy in enemies){
			if(Vector3.Distance(myenemy.transform.position,transform.position) <= myenemy.GetComponent<NavMeshAgent>().stoppingDistance && myenemy != null){
				transform.LookAt(myenemy.transform.position);
			}
		}
		
		if (Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 8 || Application.loadedLevel == 9 || Application.loadedLevel == 10 || Application.loadedLevel == 11 
		    || Application.loadedLevel == 12 || Application.loadedLevel == 13 || Application.loadedLevel == 14 || Application.loadedLevel == 15 || Application.loadedLevel == 16 || Application.loadedLevel == 17 || Application.loadedLevel == 18 || Application.loadedLevel == 19 || Application.loadedLevel == 20
		    || Application.loadedLevel == 21 || Application.loadedLevel == 22){
			foreach(GameObject policeman in policemen){
				if(Vector3.Distance(policeman.transform.position,transform.position) <= policeman.GetComponent<NavMeshAgent>().stoppingDistance && policeman != null){
					transform.LookAt(policeman.transform.position);
				}
			}
		}

		leftpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightkick.GetComponent<CapsuleCollider>().enabled = false;
		if (Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 7){
			rodused.GetComponent<CapsuleCollider>().enabled = false;
		}
		if (Application.loadedLevel == 5 || Application.loadedLevel == 11 || Application.loadedLevel == 14){
			hammerused.GetComponent<CapsuleCollider>().enabled = false;
		}
		if (Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 15){
			keyused.GetComponent<CapsuleCollider>().enabled = false;
		}
		leftkick.GetComponent<CapsuleCollider>().enabled = true;
		leftkick.GetComponent<AudioSource>().PlayOneShot(punchsound);
	}

	/// <summary>
	/// Rod swing: all limb colliders go off and the rod collider comes on; OnTriggerEnter uses this
	/// to cut doors. It does not check the level for rodused, so rodused must be assigned in any
	/// level where this is called.
	/// </summary>
	void Rod(){
		aniControl = true;
		transform.GetComponent<Animator>().Play("Rod");
		transform.GetComponent<Animator>().SetBool("isReact",false);
		leftpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightkick.GetComponent<CapsuleCollider>().enabled = false;
		leftkick.GetComponent<CapsuleCollider>().enabled = false;
		rodused.GetComponent<CapsuleCollider>().enabled = true;

		if (Application.loadedLevel == 5 || Application.loadedLevel == 11 || Application.loadedLevel == 14){
			hammerused.GetComponent<CapsuleCollider>().enabled = false;
		}
		if (Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 15){
			keyused.GetComponent<CapsuleCollider>().enabled = false;
		}
	}

	/// <summary>
	/// Hammer swing reuses the Punch 1 animation with only the hammer collider live, which lets
	/// OnTriggerEnter count wall hits. It does not clear isReact, unlike the punches.
	/// </summary>
	void WallBreak(){
		aniControl = true;
		transform.GetComponent<Animator>().Play("Punch 1");
		rightpunch.GetComponent<CapsuleCollider>().enabled = false;
		leftpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightkick.GetComponent<CapsuleCollider>().enabled = false;
		leftkick.GetComponent<CapsuleCollider>().enabled = false;
		hammerused.GetComponent<CapsuleCollider>().enabled = true;
		
		if (Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 15){
			keyused.GetComponent<CapsuleCollider>().enabled = false;
		}
	}


	/// <summary>
	/// Key use plays the Rod animation with only the key collider live; this collider is what
	/// triggers the MDoor, MDoor2 and MDoor3 handlers in OnTriggerEnter.
	/// </summary>
	void Key(){
		aniControl = true;
		transform.GetComponent<Animator>().Play("Rod");
		leftpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightkick.GetComponent<CapsuleCollider>().enabled = false;
		leftkick.GetComponent<CapsuleCollider>().enabled = false;
		rodused.GetComponent<CapsuleCollider>().enabled = false;
		keyused.GetComponent<CapsuleCollider>().enabled = true;
	}

	/// <summary>
	/// Contact damage from the hero's attacks. Every hit must land while the parent Animator is in
	/// a state tagged Action, so touching an enemy outside an attack does nothing. Which damage
	/// model applies depends on the level index.
	/// </summary>
	void OnCollisionEnter(Collision hit){
		if(Application.loadedLevel == 3 || Application.loadedLevel == 6 || Application.loadedLevel == 13){
			print ("Life is " + lifeenemylevel4); 
			// Levels 3, 6 and 13 use the shared lifeenemylevel4 counter in place of
			// EnemyController. A hit on the roommate sets isRoommateHit, which Update uses to wake
			// police in levels 3 and 6.
			if(hit.collider.tag == "Enemy"){
				if(transform.GetComponentInParent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Action")){
					isRoommateHit = true;
					lifeenemylevel4 --;
					GameObject particle = Instantiate(bloodparticles,new Vector3(hit.collider.transform.position.x,hit.collider.transform.position.y + 1 ,hit.collider.transform.position.z),hit.collider.transform.rotation)as GameObject;
					Destroy(particle,1);
					// The three checks stack. Starting from 3: the first hit leaves 2, so only
					// this block runs and re-materials child 0 of the first child. The second hit
					// leaves 1, so this block and the next run, covering children 0 and 1. The
					// third hit leaves 0, so all three run and the death block starts LevelFail.
					if(lifeenemylevel4 <= 2){
						hit.collider.gameObject.GetComponent<Animator>().SetBool("isReact",true);
						hit.collider.gameObject.GetComponent<Animator>().SetBool("isIdle",false);
						hit.gameObject.GetComponent<AudioSource>().PlayOneShot(hitsound);
						hit.collider.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Renderer>().material = newmaterial;
						// After 1 second, backinidle returns the enemy to idle, so it does not
						// stay stuck in its react pose.
						StartCoroutine("backinidle",hit);
					}
					if(lifeenemylevel4 <= 1){
						
						hit.collider.gameObject.GetComponent<Animator>().SetBool("isReact",true);
						hit.collider.gameObject.GetComponent<Animator>().SetBool("isIdle",false);
						hit.gameObject.GetComponent<AudioSource>().PlayOneShot(hitsound);
						hit.collider.transform.GetChild(0).GetChild(1).gameObject.GetComponent<Renderer>().material = newmaterial;
						StartCoroutine("backinidle",hit);
					}
					// At 0 the enemy's collider and NavMeshAgent are disabled, so it can neither
					// be hit again nor move. The level is then failed, since in these scenes
					// killing this enemy ends the run.
					if(lifeenemylevel4 <= 0){
						
						hit.collider.gameObject.GetComponent<CapsuleCollider>().enabled = false;
						hit.collider.gameObject.GetComponent<NavMeshAgent>().enabled = false;
						hit.collider.gameObject.GetComponent<Animator>().SetBool("isIdle",false);
						hit.collider.gameObject.GetComponent<Animator>().Play("Death");
						hit.gameObject.GetComponent<AudioSource>().PlayOneShot(hitsound);
						hit.collider.transform.GetChild(0).GetChild(2).gameObject.GetComponent<Renderer>().material = newmaterial;
						StartCoroutine("LevelFail");
					}
				}
				
			}

		}


		


		else if (Application.loadedLevel == 7 || Application.loadedLevel == 8 || Application.loadedLevel == 9 || Application.loadedLevel == 10 || Application.loadedLevel == 11 || Application.loadedLevel == 19){
			
			// Levels 7–11 and 19 damage enemies through their EnemyController life count and also
			// set isRoommateHit, which Update then uses to enable enemy AI.
			if(hit.collider.tag == "Enemy"){
				if(transform.GetComponentInParent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Action")){
					isRoommateHit = true;
					
					hit.collider.gameObject.GetComponent<Animator>().Play("Hit");
					hit.gameObject.GetComponent<AudioSource>().PlayOneShot(hitsound);
					hit.gameObject.GetComponent<EnemyController>().enemylifecount --;
					
					
					GameObject hitparticle = Instantiate(hit.gameObject.GetComponent<EnemyController>().bloodparticles,new Vector3(hit.transform.position.x,hit.transform.position.y + 1 ,hit.transform.position.z),hit.transform.rotation)as GameObject;
					Destroy(hitparticle,1);
				}
				
			}
		}else{
			// Every other level applies the same EnemyController damage without setting
			// isRoommateHit.
			if(hit.collider.tag == "Enemy"){
				if(transform.GetComponentInParent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Action")){
					
					hit.collider.gameObject.GetComponent<Animator>().Play("Hit");
					hit.gameObject.GetComponent<AudioSource>().PlayOneShot(hitsound);
					hit.gameObject.GetComponent<EnemyController>().enemylifecount --;
					
					GameObject hitparticle = Instantiate(hit.gameObject.GetComponent<EnemyController>().bloodparticles,new Vector3(hit.transform.position.x,hit.transform.position.y + 1 ,hit.transform.position.z),hit.transform.rotation)as GameObject;
					Destroy(hitparticle,1);
				}
				
			}
		}


		// Police take EnemyController damage in any level, independent of the Enemy branches
		// above. Each valid contact removes one point.
		if(hit.collider.tag == "PoliceMan"){
			if(transform.GetComponentInParent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Action")){
				hit.collider.gameObject.GetComponent<Animator>().Play("Hit");
				hit.gameObject.GetComponent<AudioSource>().PlayOneShot(hitsound);
				hit.gameObject.GetComponent<EnemyController>().enemylifecount --;
				GameObject particle = Instantiate(hit.gameObject.GetComponent<EnemyController>().bloodparticles,new Vector3(hit.transform.position.x,hit.transform.position.y + 1 ,hit.transform.position.z),hit.transform.rotation)as GameObject;
				Destroy(particle,1);
			}
			
		}

	}


	/// <summary>
	/// On leaving contact with an enemy or policeman, this object's own capsule collider is turned
	/// off. One swing therefore registers a single contact until an attack method or other code
	/// enables a collider again.
	/// </summary>
	void OnCollisionExit(Collision hit){
		
		if(hit.collider.tag == "Enemy"){
			transform.GetComponent<CapsuleCollider>().enabled = false;
		}

		if(hit.collider.tag == "PoliceMan"){
			transform.GetComponent<CapsuleCollider>().enabled = false;
		}

	}



	/// <summary>
	/// Tool interactions through trigger colliders, each gated on the hero's parent Animator being
	/// in an Action-tagged state. Doors are cut by the rod, walls break after two hammer contacts,
	/// and the tagged locked doors open with the key once the level's kill requirement is met.
	/// </summary>
	void OnTriggerEnter(Collider hit){

		if(Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 7 || Application.loadedLevel == 9 || Application.loadedLevel == 11 || Application.loadedLevel == 13){
			if(hit.GetComponent<Collider>().tag == "Door"){
				if(transform.GetComponentInParent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Action")){
					print ("Rod is Cutting " + hit.GetComponent<Collider>().name);
					transform.GetComponent<AudioSource>().PlayOneShot(cuttingsoound);
					// Cutting frees the door's Rigidbody from kinematic control and pushes it
					// along the hero's forward with a force of 80. isDoorCut then wakes police in
					// levels 4, 7 and 9.
					hit.GetComponent<Collider>().GetComponent<Rigidbody>().isKinematic = false;
					hit.GetComponent<Collider>().GetComponent<Rigidbody>().AddForce(transform.forward * 80);
					isDoorCut = true;

					GameObject sparksparticle = Instantiate(sparks,sparkspos.transform.position,sparkspos.transform.rotation)as GameObject;
					// The spark effect is spawned at the sparkspos marker and removed 0.1 seconds
					// later.
					Destroy(sparksparticle,0.1f);
				}
				
			}
		}

		// In levels 16 and 18, cutting a door also hides the assigned door object and completes
		// the level.
		if (Application.loadedLevel == 16 || Application.loadedLevel == 18){

			if(hit.GetComponent<Collider>().tag == "Door"){
				if(transform.GetComponentInParent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Action")){
					print ("Rod is Cutting " + hit.GetComponent<Collider>().name);
					transform.GetComponent<AudioSource>().PlayOneShot(cuttingsoound);
					hit.GetComponent<Collider>().GetComponent<Rigidbody>().isKinematic = false;
					hit.GetComponent<Collider>().GetComponent<Rigidbody>().AddForce(transform.forward * 80);
					isDoorCut = true;
					
					GameObject sparksparticle = Instantiate(sparks,sparkspos.transform.position,sparkspos.transform.rotation)as GameObject;
					Destroy(sparksparticle,0.1f);
					door.SetActive(false);
					StartCoroutine("LevelComplete");
				}
				
			}
		
		}

		if(hit.GetComponent<Collider>().tag == "Wall"){
			if(transform.GetComponentInParent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Action")){
				// Two contacts are needed to break a wall. First contact: the count goes 0 to 1
				// and only the sound plays. Second contact: the count goes 1 to 2, so the sound
				// plays again and the wall breaks, and the count returns to 0 for the next wall.
				wallbreakcount++;
				if (wallbreakcount >= 1){
					transform.GetComponent<AudioSource>().PlayOneShot(wallbreaksound);
				}
				if (wallbreakcount >= 2){
					wallbreakcount = 0;
					transform.GetComponent<AudioSource>().PlayOneShot(wallbreaksound);
					print ("Hammer is Hitting " + hit.GetComponent<Collider>().name);
					// The wall and its first three children each get a Rigidbody pushed forward
					// with a force of 200, and the children also get BoxColliders so the pieces
					// collide as they fall. The wall therefore needs at least three children.
					hit.GetComponent<Collider>().gameObject.AddComponent<Rigidbody>();
					hit.GetComponent<Collider>().gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 200);
					hit.GetComponent<Collider>().transform.GetChild(0).gameObject.AddComponent<BoxCollider>();
					hit.GetComponent<Collider>().transform.GetChild(0).gameObject.AddComponent<Rigidbody>();
					hit.GetComponent<Collider>().transform.GetChild(0).gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 200);
					hit.GetComponent<Collider>().transform.GetChild(1).gameObject.AddComponent<BoxCollider>();
					hit.GetComponent<Collider>().transform.GetChild(1).gameObject.AddComponent<Rigidbody>();
					hit.GetComponent<Collider>().transform.GetChild(1).gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 200);
					hit.GetComponent<Collider>().transform.GetChild(2).gameObject.AddComponent<BoxCollider>();
					hit.GetComponent<Collider>().transform.GetChild(2).gameObject.AddComponent<Rigidbody>();
					hit.GetComponent<Collider>().transform.GetChild(2).gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 200);
					isWallBreaked = true;
					// Disabling the wall's BoxCollider keeps later hammer swings from triggering
					// this branch on the same wall again.
					hit.GetComponent<Collider>().GetComponent<BoxCollider>().enabled = false;
				}

			}
			
		}


		// MDoor opens in any level once at least 2 kills are recorded: its Rigidbody leaves
		// kinematic control and its DoorRotate component is enabled.
		if(hit.GetComponent<Collider>().tag == "MDoor"){
			if(transform.GetComponentInParent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Action") && KilledEnemyCount >= 2){
				print ("Key is Opening " + hit.GetComponent<Collider>().name);
				hit.GetComponent<Collider>().GetComponent<Rigidbody>().isKinematic = false;
				transform.GetComponent<AudioSource>().PlayOneShot(dooropensound);
				hit.GetComponent<Collider>().GetComponent<DoorRotate>().enabled = true;
			}
			
		}

		// MDoor2 in levels 10 and 16 opens with no kill requirement and sets isDoorOpened, which
		// wakes the police in level 10.
		if (Application.loadedLevel == 10 || Application.loadedLevel == 16){
			if(hit.GetComponent<Collider>().tag == "MDoor2"){
				if(transform.GetComponentInParent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Action")){
					isDoorOpened = true;
					print ("Key is Opening " + hit.GetComponent<Collider>().name);
					hit.GetComponent<Collider>().GetComponent<Rigidbody>().isKinematic = false;
					transform.GetComponent<AudioSource>().PlayOneShot(dooropensound);
					hit.GetComponent<Collider>().GetComponent<DoorRotate>().enabled = true;
				}
				
			}
		}
		
		// In level 11, MDoor3 needs at least 5 kills and only opens the door. In levels 14 and 21
		// the same tag needs 15 and 20 kills and also completes the level.
		if(Application.loadedLevel == 11){
			if(hit.GetComponent<Collider>().tag == "MDoor3"){
				if(transform.GetComponentInParent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Action") && KilledEnemyCount >= 5){
					isDoorOpened = true;
					print ("Key is Opening " + hit.GetComponent<Collider>().name);
					hit.GetComponent<Collider>().GetComponent<Rigidbody>().isKinematic = false;
					transform.GetComponent<AudioSource>().PlayOneShot(dooropensound);
					hit.GetComponent<Collider>().GetComponent<DoorRotate>().enabled = true;
				}
				
			}

		}
		
		if(Application.loadedLevel == 14){
			if(hit.GetComponent<Collider>().tag == "MDoor3"){
				if(transform.GetComponentInParent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Action") && KilledEnemyCount >= 15){
					isDoorOpened = true;
					print ("Key is Opening " + hit.GetComponent<Collider>().name);
					hit.GetComponent<Collider>().GetComponent<Rigidbody>().isKinematic = false;
					transform.GetComponent<AudioSource>().PlayOneShot(dooropensound);
					hit.GetComponent<Collider>().GetComponent<DoorRotate>().enabled = true;
					StartCoroutine("LevelComplete");
				}
				
			}
			
		}
		
		
		// In level 19, MDoor2 needs 15 kills and also completes the level; this check runs after
		// the level 10/16 handler, which does not apply here.
		if(Application.loadedLevel == 19){
			if(hit.GetComponent<Collider>().tag == "MDoor2"){
				if(transform.GetComponentInParent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Action") && KilledEnemyCount >= 15){
					isDoorOpened = true;
					print ("Key is Opening " + hit.GetComponent<Collider>().name);
					hit.GetComponent<Collider>().GetComponent<Rigidbody>().isKinematic = false;
					transform.GetComponent<AudioSource>().PlayOneShot(dooropensound);
					hit.GetComponent<Collider>().GetComponent<DoorRotate>().enabled = true;
					StartCoroutine("LevelComplete");
				}
				
			}
			
		}
		
		if(Application.loadedLevel == 21){
			if(hit.GetComponent<Collider>().tag == "MDoor3"){
				if(transform.GetComponentInParent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Action") && KilledEnemyCount >= 20){
					isDoorOpened = true;
					print ("Key is Opening " + hit.GetComponent<Collider>().name);
					hit.GetComponent<Collider>().GetComponent<Rigidbody>().isKinematic = false;
					transform.GetComponent<AudioSource>().PlayOneShot(dooropensound);
					hit.GetComponent<Collider>().GetComponent<DoorRotate>().enabled = true;
					// Level 21 also starts the rotation on the loc object, so loc must be assigned
					// in that scene.
					loc.GetComponent<DoorRotate>().enabled = true;
					StartCoroutine("LevelComplete");
				}
				
			}
			
		}




	}

	/// <summary>
	/// When a tool leaves its target, its collider is switched off so it cannot register again
	/// until the matching attack method re-enables it. MDoor1 and MDoor2 both switch off the key
	/// collider.
	/// </summary>
	void OnTriggerExit(Collider hit){
		if(hit.GetComponent<Collider>().tag == "Wall"){
			hammerused.GetComponent<CapsuleCollider>().enabled = false;
		}
		if(hit.GetComponent<Collider>().tag == "Door"){
			rodused.GetComponent<CapsuleCollider>().enabled = false;
		}

		if(hit.GetComponent<Collider>().tag == "MDoor1"){
			keyused.GetComponent<CapsuleCollider>().enabled = false;
		}
		if(hit.GetComponent<Collider>().tag == "MDoor2"){
			keyused.GetComponent<CapsuleCollider>().enabled = false;
		}
	}


	/// <summary>
	/// Pickups, handled by the CharacterController's contact callback. Each tagged item is
	/// destroyed on contact and usually swaps which tool object and tool button (children 4, 5 and
	/// 6 of btns) are active. In several levels the pickup itself completes the level.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		
		// In level 3, the rod is the goal: taking it completes the level rather than giving a
		// tool.
		if(Application.loadedLevel == 3){
			if(hit.collider.tag == "Rod"){
				isRodpicked = true;
				transform.GetComponent<AudioSource>().PlayOneShot(cashcollection);
				Destroy(hit.collider.gameObject);
				StartCoroutine("LevelComplete");
			}
		}


		// Level 9 appears here and in the Rod2 block below. A Rod-tagged pickup gives the rod and
		// its button, while Rod2 also takes away the key and its button.
		if(Application.loadedLevel == 4 || Application.loadedLevel == 7 || Application.loadedLevel == 9 || Application.loadedLevel == 11 || Application.loadedLevel == 18){
			if(hit.collider.tag == "Rod"){
				isRodpicked = true;
				transform.GetComponent<AudioSource>().PlayOneShot(cashcollection);
				Destroy(hit.collider.gameObject);
				btns.transform.GetChild(4).gameObject.SetActive(true);
				rodused.SetActive(true);
			}
		}

		if(Application.loadedLevel == 9 || Application.loadedLevel == 16){
			if(hit.collider.tag == "Rod2"){
				isRodpicked = true;
				transform.GetComponent<AudioSource>().PlayOneShot(cashcollection);
				Destroy(hit.collider.gameObject);
				btns.transform.GetChild(4).gameObject.SetActive(true);
				rodused.SetActive(true);
				btns.transform.GetChild(6).gameObject.SetActive(false);
				keyused.SetActive(false);

			}
		}

		// In levels 5 and 13, picking up the rod replaces the hammer: the hammer button and object
		// are hidden.
		if(Application.loadedLevel == 5 || Application.loadedLevel == 13){
			if(hit.collider.tag == "Rod"){
				isRodpicked = true;
				transform.GetComponent<AudioSource>().PlayOneShot(cashcollection);
				Destroy(hit.collider.gameObject);
				btns.transform.GetChild(4).gameObject.SetActive(true);
				btns.transform.GetChild(5).gameObject.SetActive(false);
				hammerused.SetActive(false);
				rodused.SetActive(true);
			}
		}


		// The hammer pickup in these levels shows hammerused and button 5. Level 8's Update later
		// keeps them visible from 10 kills onward.
		if(Application.loadedLevel == 5 || Application.loadedLevel == 8 || Application.loadedLevel == 15 || Application.loadedLevel == 19){
			if(hit.collider.tag == "Hammer"){
				isHammerPicked = true;
				transform.GetComponent<AudioSource>().PlayOneShot(cashcollection);
				hammerused.SetActive(true);
				btns.transform.GetChild(5).gameObject.SetActive(true);
				Destroy(hit.collider.gameObject);
			}
		}

		// Cash is handled in every level: collecting it hides the rod and completes the level.
		// isCashPicked is set here and also by several key and hammer pickups that end a level.
		if(hit.collider.tag == "Cash"){
			isCashPicked = true;
			transform.GetComponent<AudioSource>().PlayOneShot(cashcollection);
			Destroy(hit.collider.gameObject);
			rodused.SetActive(false);
			StartCoroutine("LevelComplete");
		}
		
		// Key pickups give keyused and button 6. In levels 7, 9 and 11 the rod and its button are
		// taken away in exchange, and level 11 also turns off the red spotlight.
		if(Application.loadedLevel == 6){
			if(hit.collider.tag == "Key"){
				Destroy(hit.collider.gameObject);
				btns.transform.GetChild(6).gameObject.SetActive(true);
				keyused.SetActive(true);
				transform.GetComponent<AudioSource>().PlayOneShot(cashcollection);
			}
		}

		if(Application.loadedLevel == 7 || Application.loadedLevel == 9){
			if(hit.collider.tag == "Key"){
				Destroy(hit.collider.gameObject);
				btns.transform.GetChild(6).gameObject.SetActive(true);
				keyused.SetActive(true);
				transform.GetComponent<AudioSource>().PlayOneShot(cashcollection);
				btns.transform.GetChild(4).gameObject.SetActive(false);
				rodused.SetActive(false);
			}
		}

		if(Application.loadedLevel == 11){
			if(hit.collider.tag == "Key"){
				Destroy(hit.collider.gameObject);
				btns.transform.GetChild(6).gameObject.SetActive(true);
				keyused.SetActive(true);
				transform.GetComponent<AudioSource>().PlayOneShot(cashcollection);
				btns.transform.GetChild(4).gameObject.SetActive(false);
				rodused.SetActive(false);
				spotlightred.SetActive(false); 
			}
		}

		// In level 12, taking the rod swaps out the hammer, clears the arrest dialog and completes
		// the level. Setting isRodpicked first also stops Update from showing that dialog again.
		if (Application.loadedLevel == 12){
			if(hit.collider.tag == "Rod"){
				isRodpicked = true;
				transform.GetComponent<AudioSource>().PlayOneShot(cashcollection);
				Destroy(hit.collider.gameObject);
				hammerused.SetActive(false);
				btns.transform.GetChild(5).gameObject.SetActive(false);
				rodused.SetActive(true);
				arresteddialouge.SetActive(false);
				StartCoroutine("LevelComplete");

			}
		}
		// In level 10, the hammer replaces the key.
		if (Application.loadedLevel == 10 ){
			if(hit.collider.tag == "Hammer"){
				Destroy(hit.collider.gameObject);
				btns.transform.GetChild(6).gameObject.SetActive(false);
				keyused.SetActive(false);
				transform.GetComponent<AudioSource>().PlayOneShot(cashcollection);
				btns.transform.GetChild(5).gameObject.SetActive(true);
				hammerused.SetActive(true);
			}
		}

		// In level 11, the hammer is the goal item: it sets isCashPicked and completes the level.
		if (Application.loadedLevel == 11){
			if(hit.collider.tag == "Hammer"){
				isCashPicked = true;
				Destroy(hit.collider.gameObject);
				btns.transform.GetChild(6).gameObject.SetActive(false);
				keyused.SetActive(false);
				transform.GetComponent<AudioSource>().PlayOneShot(cashcollection);
				hammerused.SetActive(true);
				StartCoroutine("LevelComplete");
			}
		}

		// In level 13 the hammer replaces the rod. The key, taken later, replaces the rod and
		// completes the level.
		if (Application.loadedLevel == 13){
			
			if(hit.collider.tag == "Hammer"){
				Destroy(hit.collider.gameObject);
				btns.transform.GetChild(4).gameObject.SetActive(false);
				rodused.SetActive(false);
				transform.GetComponent<AudioSource>().PlayOneShot(cashcollection);
				btns.transform.GetChild(5).gameObject.SetActive(true);
				hammerused.SetActive(true);
			}

			if(hit.collider.tag == "Key"){
				isCashPicked = true;
				Destroy(hit.collider.gameObject);
				btns.transform.GetChild(6).gameObject.SetActive(true);
				keyused.SetActive(true);
				transform.GetComponent<AudioSource>().PlayOneShot(cashcollection);
				btns.transform.GetChild(4).gameObject.SetActive(false);
				rodused.SetActive(false);
				StartCoroutine("LevelComplete");
			}
		}

		// Level 9 has a second key tag, Key2, that completes the level. Unlike the Key pickup
		// above, it does not turn on button 6.
		if (Application.loadedLevel == 9){
			if(hit.collider.tag == "Key2"){
				isCashPicked = true;
				Destroy(hit.collider.gameObject);
				keyused.SetActive(true);
				transform.GetComponent<AudioSource>().PlayOneShot(cashcollection);
				btns.transform.GetChild(4).gameObject.SetActive(false);
				rodused.SetActive(false);
				StartCoroutine("LevelComplete");
			}

		}
		// In levels 15 and 19 the key replaces the hammer. Only in level 15 does it also complete
		// the level; level 19 instead finishes through the MDoor2 handler in OnTriggerEnter.
		if (Application.loadedLevel == 15){
			if(hit.collider.tag == "Key"){
				isCashPicked = true;
				Destroy(hit.collider.gameObject);
				btns.transform.GetChild(6).gameObject.SetActive(true);
				keyused.SetActive(true);
				transform.GetComponent<AudioSource>().PlayOneShot(cashcollection);
				btns.transform.GetChild(5).gameObject.SetActive(false);
				hammerused.SetActive(false);
				StartCoroutine("LevelComplete");
			}
		}

		if (Application.loadedLevel == 19){
			if(hit.collider.tag == "Key"){
				isCashPicked = true;
				Destroy(hit.collider.gameObject);
				btns.transform.GetChild(6).gameObject.SetActive(true);
				keyused.SetActive(true);
				transform.GetComponent<AudioSource>().PlayOneShot(cashcollection);
				btns.transform.GetChild(5).gameObject.SetActive(false);
				hammerused.SetActive(false);
			}
		}
		// In level 21, the key pickup re-skins keyused with keymaterial and plays no sound. The
		// level then completes through MDoor3 in OnTriggerEnter at 20 kills.
		if (Application.loadedLevel == 21){
			if(hit.collider.tag == "Key"){
				Destroy(hit.collider.gameObject);
				keyused.GetComponent<Renderer>().material = keymaterial;
				keyused.SetActive(true);
				btns.transform.GetChild(6).gameObject.SetActive(true);

			}
		}

		if(Application.loadedLevel == 22){
			// Level 22 ends at the object named DP, matched by name rather than tag.
			if(hit.collider.name == "DP"){
				
				Destroy(hit.collider.gameObject);
				newmaindoor.SetActive(true);
				// Sends the Climbing message from the main camera up its hierarchy, then hides the
				// hero and all touch controls. The rest of the method still runs after
				// SetActive(false) on this object.
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("Climbing");
				transform.gameObject.SetActive(false);
				btns.SetActive(false);
				joysticks.SetActive(false);
				map.SetActive(false);
				pasuebtn.SetActive(false);
			}
		}


	}


	/// <summary>
	/// After 5 seconds, enables the CharterScript on the hit object and tyrerotate on its first
	/// four children, so the object needs at least four children.
	/// </summary>
	IEnumerator TrafficOn(ControllerColliderHit hit){
		yield return new WaitForSeconds(5);
		
		hit.transform.GetComponent<CharterScript>().enabled = true;
		hit.transform.GetChild(0).GetComponent<tyrerotate>().enabled = true;
		hit.transform.GetChild(1).GetComponent<tyrerotate>().enabled = true;
		hit.transform.GetChild(2).GetComponent<tyrerotate>().enabled = true;
		hit.transform.GetChild(3).GetComponent<tyrerotate>().enabled = true;
	}

	/// <summary>
	/// Same as TrafficOn but enables tyrerotate1 on the four children.
	/// </summary>
	IEnumerator TrafficOn1(ControllerColliderHit hit){
		yield return new WaitForSeconds(5);
		
		hit.transform.GetComponent<CharterScript>().enabled = true;
		hit.transform.GetChild(0).GetComponent<tyrerotate1>().enabled = true;
		hit.transform.GetChild(1).GetComponent<tyrerotate1>().enabled = true;
		hit.transform.GetChild(2).GetComponent<tyrerotate1>().enabled = true;
		hit.transform.GetChild(3).GetComponent<tyrerotate1>().enabled = true;
	}

	/// <summary>
	/// The short first wait puts the control hiding on a later frame. The UI is then hidden so no
	/// more input arrives during the 2-second delay before the success dialog.
	/// </summary>
	IEnumerator LevelComplete(){
		yield return new WaitForSeconds(0.01f);

		btns.SetActive(false);
		joysticks.SetActive(false);
		pasuebtn.SetActive(false);
		yield return new WaitForSeconds(2);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
		// timeScale is set to 0 only after both waits. WaitForSeconds uses scaled time, so
		// freezing earlier would stop this coroutine before the dialog appeared.
		Time.timeScale = 0;
	}

	/// <summary>
	/// Failure follows the same order as LevelComplete with a 3-second delay, and shows the death
	/// message along with the failed dialog before freezing time.
	/// </summary>
	IEnumerator LevelFail(){
		yield return new WaitForSeconds(0.01f);
		
		btns.SetActive(false);
		joysticks.SetActive(false);
		pasuebtn.SetActive(false);
		yield return new WaitForSeconds(3);
		deathmessage.SetActive(true);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
		Time.timeScale = 0;
	}
	/// <summary>
	/// Keeps the Collision from the hit and, 1 second later, puts that enemy's Animator back to
	/// idle and clears its react flag. Level 13's three-stage damage relies on this between hits.
	/// </summary>
	IEnumerator backinidle(Collision hit){
		yield return new WaitForSeconds(1);
		hit.collider.gameObject.GetComponent<Animator>().SetBool("isIdle",true);
		hit.collider.gameObject.GetComponent<Animator>().SetBool("isReact",false);
	}

	/// <summary>
	/// Hides the arrest dialog and death message after 3 seconds.
	/// </summary>
	IEnumerator messgeoff(){
		yield return new WaitForSeconds(3);
		arresteddialouge.SetActive(false);
		deathmessage.SetActive(false);
	}

	/// <summary>
	/// Same as messgeoff with a 2-second delay.
	/// </summary>
	IEnumerator messgaeforenemies(){
		yield return new WaitForSeconds(2);
		arresteddialouge.SetActive(false);
		deathmessage.SetActive(false);
	}
}
