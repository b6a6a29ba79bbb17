/*
 * After levelStartTime seconds, hides the skip button and the fake object, sends SetTar to the
 * main camera and its parents, and turns on Md. The delay starts from Start.
 */
using UnityEngine;
using System.Collections;

public class LevelStart : MonoBehaviour 
{

    public GameObject Md;
    public GameObject ene1;
    public GameObject ene2;
    public GameObject ene3;
    public GameObject ene4;
    public GameObject ene5;
    public GameObject ene6;
    public GameObject ene7;
    public GameObject ene8;
    public GameObject ene9;
    public GameObject ene10;
    public GameObject ene11;
    public GameObject ene12;
    public GameObject original;
    public GameObject fake;
    public GameObject skipbtn;
    public GameObject btns;
    public GameObject keybtn;
    public GameObject keyuse;
    AudioSource audio;
    public AudioClip reactSound;
    public AudioClip punchSound;
    public AudioClip deathSound;
    public float levelStartTime;
    bool check;
    public int level;
    public Camera Cam;
    RaycastHit hit;

	// Use this for initialization
	void Start () 
    {
        audio = GetComponent<AudioSource>();
        check = false;
        // Started by its name string, so it can only be stopped by that same name.
        StartCoroutine("levelStart");
	}
	
	// Update is called once per frame
	void Update ()
    {

	}


    IEnumerator levelStart()
    {
        yield return new WaitForSeconds(levelStartTime);
        skipbtn.SetActive(false);
        fake.SetActive(false);
        // SendMessageUpwards calls SetTar on the tagged camera object and on each of its parents.
        GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
        Md.SetActive(true);
        
    }
}
