/*
 * Runs one enemy each frame. It swaps body-part materials as enemylifecount drops, handles death
 * once life reaches zero, and chooses an attack, chase or idle animation from its distance to the
 * object tagged Player. Start must run first, because it finds the player and caches the Animator
 * and NavMeshAgent. No line in this class lowers enemylifecount: it is public and read each frame.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour {
    public GameObject player;
    public float edistance;
    public bool deathcheck;
    public AudioClip reactsound;
    public GameObject deadcharacter;
    private NavMeshAgent newagent;


    private Animator eanimator;
	// Use this for initialization
	void Start () {
        edistance = 0;
        player = GameObject.FindWithTag("Player");
        deathcheck = false;
        eanimator = GetComponent<Animator>();
        newagent = GetComponent<NavMeshAgent>();
        }
	public Material newmaterial;
    public int enemylifecount;
    public GameObject bloodparticles;
    // Update is called once per frame
    void Update () {
        print(edistance);
        // The thresholds stack. At 2 life only the first child part takes newmaterial, at 1 the
        // first two do, and at 0 the third one does too.
        if (enemylifecount <=2)
        {
            transform.GetChild(0).GetChild(0).gameObject.GetComponent<Renderer>().material = newmaterial;
        }
        if(enemylifecount<=1)
        {
            transform.GetChild(0).GetChild(1).gameObject.GetComponent<Renderer>().material = newmaterial;


        }
        if(enemylifecount<=0)
        {
            // Resetting to 5 means this branch is entered only on the frame life reaches zero, and
            // deathcheck also keeps the kill from being counted twice.
            enemylifecount = 5;
            if (deathcheck == false)
            {
                transform.GetChild(0).GetChild(2).gameObject.GetComponent<Renderer>().material = newmaterial;
                HeroController.KilledEnemyCount++;
                Object.Instantiate(deadcharacter, transform.position, transform.rotation);
                // Destroy takes effect at the end of the frame, so the rest of this Update still
                // runs. On that frame deathcheck is true and life is 5, so the block below sets
                // the player's Animator back to idle.
                Destroy(this.gameObject);
                deathcheck = true;
            }
        }
        if (deathcheck == true && enemylifecount == 5)
        {
            print("Enemy Life is " + enemylifecount);
            print("Enemy Dead " + deathcheck);
            player.GetComponent<Animator>().SetBool("isReact", false);
            player.GetComponent<Animator>().SetBool("isIdle", true);


        }
        // This is computed after the print above, so that print shows the previous frame's
        // distance, or 0 on the first frame.
        edistance = Vector3.Distance(transform.position, player.transform.position);
        if (edistance <= 15f)
        {
           
            // Inside 15 units, the NavMeshAgent's stoppingDistance separates attack from chase.
            // For example, with stoppingDistance 2, a player 1.5 units away is attacked and one 8
            // units away is chased.
            if (edistance <= (transform.GetComponent<NavMeshAgent>()).stoppingDistance) 
                {
                transform.GetComponent<Animator>().SetBool("isIdle", false);
                transform.GetComponent<Animator>().SetBool("isRun", false);
                transform.GetComponent<Animator>().SetBool("isWalk", false);
                transform.GetComponent<Animator>().SetBool("isReact", false);
                transform.LookAt(player.transform.position);
                transform.GetComponent<Animator>().SetBool("isAttack", true);
            }
            else {
                newagent.SetDestination(player.transform.position);
                transform.GetComponent<Animator>().SetBool("isIdle", false);
                transform.GetComponent<Animator>().SetBool("isRun", true);
                transform.GetComponent<Animator>().SetBool("isAttack", false);
                transform.GetComponent<Animator>().SetBool("isWalk", false);
                transform.GetComponent<Animator>().SetBool("isReact", false);
                transform.GetChild(1).GetComponent<AudioSource>().enabled = false;
            }
        }
        else
        {
            transform.GetComponent<Animator>().SetBool("isIdle", true);
            transform.GetComponent<Animator>().SetBool("isRun", false);
            transform.GetComponent<Animator>().SetBool("isAttack", false);
            transform.GetComponent<Animator>().SetBool("isWalk", false);
            transform.GetComponent<Animator>().SetBool("isReact", false);
            transform.GetChild(1).GetComponent<AudioSource>().enabled = false;
        }
    }
}
