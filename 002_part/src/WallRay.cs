/*
 * Runs the level's scripted ending. Each frame it casts a short forward ray. On hitting a collider
 * named DP when heroattack.EnemyCount is 3, it removes player control and starts a climbing dummy.
 * Jumping then plays a timed climb, jump and dance and ends with the GameDialogs success dialog.
 * Start zeroes the count that RodItem also reads.
 */
using UnityEngine;
using System.Collections;

public class WallRay : MonoBehaviour {

    Ray ray; 
    Vector3 FrontOffSets;
    RaycastHit hit;
    public GameObject destinationpoint,joystick,stickman,stickmandummy1,stickmandummy2,btns;
	// Use this for initialization
	void Start () {
		heroattack.EnemyCount =0;
	}
	
	// Update is called once per frame
	void Update () {

        // The 0.5 length only affects the debug line; detection uses the Raycast's maximum
        // distance of 1.
        Vector3 forward = transform.TransformDirection(Vector3.forward)*0.5f;
        Debug.DrawRay(transform.position + FrontOffSets, forward, Color.yellow);
        if (Physics.Raycast(transform.position + FrontOffSets, forward, out hit, 1))
        {
            if (hit.collider.name == "DP")
            {

                if (heroattack.EnemyCount == 3)
                {
                    joystick.SetActive(false);
                    // Deactivating DP disables its collider, so the ray stops hitting it and the
                    // sequence cannot start twice.
                    hit.collider.gameObject.SetActive(false);
                    // Hides children 0, 1, 3 and 4 and keeps child 2, so stickman needs at least
                    // five children.
                    stickman.transform.GetChild(0).gameObject.SetActive(false);
                    stickman.transform.GetChild(1).gameObject.SetActive(false);
                    stickman.transform.GetChild(3).gameObject.SetActive(false);
					stickman.transform.GetChild(4).gameObject.SetActive(false);
                    stickman.GetComponent<RadarSystem>().enabled = false;
                    btns.SetActive(false);
                    print("Hit With = " + hit.collider.name);
                    stickmandummy1.SetActive(true);
				    	// Asks components on the main camera object and its parents to run SetTar3
				    	// by name.
				    	GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar3") ;
					


                    stickmandummy1.GetComponent<Animation>().CrossFade("climbing");
                    StartCoroutine("Jumping");
                }




            }


        }
	
	}

    /// <summary>
    /// Timeline: climb for 6 s, swap to the second dummy, wait 0.5 s, SetTar4, move it up 0.2 and
    /// forward 4 on z, jump, wait 1 s, let a Rigidbody's physics move it for 1.4 s, wait 0.5 s,
    /// dance for 3 s, then show success, about 12.4 s in total.
    /// </summary>
    IEnumerator Jumping() {


        yield return new WaitForSeconds(6);
        stickmandummy1.GetComponent<CharterScript1>().enabled = false;
        stickmandummy1.SetActive(false);
        stickmandummy2.SetActive(true);


        yield return new WaitForSeconds(0.5f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar4") ;
        stickmandummy2.transform.position = new Vector3(stickmandummy2.transform.position.x, stickmandummy2.transform.position.y + 0.2f, stickmandummy2.transform.position.z + 4f);
        stickmandummy2.GetComponent<Animation>().CrossFade("jump");
        yield return new WaitForSeconds(1f);
        stickmandummy2.AddComponent<Rigidbody>();
        yield return new WaitForSeconds(1.4f);
      // Removing the Rigidbody stops physics from moving the dummy while it dances.
      Destroy(  stickmandummy2.GetComponent<Rigidbody>());
        yield return new WaitForSeconds(0.5f);
        stickmandummy2.GetComponent<Animation>().CrossFade("dance");
        yield return new WaitForSeconds(3f);

		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs>().Dia_Success();

     

    }
}
