/*
 * Drives an enemy that walks toward the player until it is within farDist. Inside that range it
 * plays Fire_standing with shooting audio and a spark. While the player stays in range, the
 * Decrease coroutine calls PlayerHealthScript.HealthReduce every 3 seconds. Start must find
 * objects tagged Player and a PlayerHealthScript, because Update uses both.
 */
using UnityEngine;
using System.Collections;

public class StillEnemy : MonoBehaviour
{
    public  Transform Myself;
    public float farDist;
    public string animationPlay;
    public AudioClip[] footstepSound;
    public Vector3 targetPosition;
    public int timethink;
    public float Speed = 3;
    public Transform Target;
    public float distanceLimit;
    RaycastHit hit;
    bool isHit;
    PlayerHealthScript PHS;
    public Transform fireSpark;
    public bool fireSparkCheck;
    public AudioClip enemyshootingSound;
    public AudioClip playerHitSound;
    int timeSpark;

    public bool isPlayerStationary;

    void Start()
    {
        isHit = false;
        Target = GameObject.FindGameObjectWithTag("Player").transform;

        PHS = FindObjectOfType(typeof(PlayerHealthScript)) as PlayerHealthScript;

        Myself.GetComponent<Animation>().CrossFade(animationPlay, 0.3f);       

    }

    void Update()
    {   


		// Takes the player's x and z at this enemy's own height, so LookAt turns the enemy only
		// around the vertical axis.
		Vector3 target2 = new Vector3(Target.position.x, transform.position.y, Target.position.z);
        Myself.GetComponent<Animation>().CrossFade(animationPlay, 0.3f);
        // timethink counts frames. At 0, integer Random.Range picks x and z in -200..199 and a new
        // wait of 100..499 frames.
        if (timethink <= 0)
        {
            targetPosition = new Vector3(Random.Range(-200, 200), 0, Random.Range(-200, 200));
            timethink = Random.Range(100, 500);

        }
        else { timethink--; }
        // Casts down up to 10 units and snaps onto ground tagged scene, lifted by 0.1 times
        // deltaTime, which is about 0.0017 at 60 fps.
        if (Physics.Raycast(transform.position, -Vector3.up, out hit, 10))
        {
            if (hit.collider.tag == "scene")
            {
                transform.position = hit.point + Vector3.up * 0.1f * Time.deltaTime;
            }
        }

        if (CalculateDistance(transform.position, Target.position) > farDist)
        {
            GetComponent<Animation>().Play(animationPlay);
            if (fireSpark)
            {
                fireSpark.gameObject.SetActive(false);
            }
            // Moves 0.9 units per second toward the player.
            transform.position = Vector3.MoveTowards(transform.position, Target.position, 0.9f * Time.deltaTime);
            transform.LookAt(target2);
            GetComponent<AudioSource>().Stop();
        }
        else 
        {
            transform.GetComponent<Animation>().Play("Fire_standing");
            // Restarts the clip only after the previous one has finished, so the shot sound
            // repeats without overlapping, and the spark reappears in the same step.
            if (GetComponent<AudioSource>().isPlaying == false && GetComponent<Animation>().isPlaying == true)
            {
                GetComponent<AudioSource>().clip = enemyshootingSound;
                GetComponent<AudioSource>().Play();
                Debug.Log("Out Side");
                if (fireSpark)
                {
                    fireSpark.gameObject.SetActive(true);
                } 
            }

            transform.LookAt(target2);
        }
        // isHit lets only one Decrease run at a time. The coroutine does not recheck distance, so
        // a hit started in range still lands 3 seconds later.
        if ((CalculateDistance(transform.position, Target.position) < farDist && isHit == false))
        {
            Debug.Log("Enter in the Area");
            StartCoroutine("Decrease");
            isHit = true;
        }

    }

    public float CalculateDistance(Vector3 position, Vector3 target)
    {
        return Vector3.Distance(position, target);
    }




    IEnumerator Decrease()
    {
        yield return new WaitForSeconds(3);
        PHS.HealthReduce();
        isHit = false;
    }


}
