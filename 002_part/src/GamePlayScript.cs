/*
 * Creates a Timer template on a new inactive GameObject and clones it into an active copy with
 * duration 12 through gametime. It then calls Start on the template's Timer directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayScript : MonoBehaviour {

    private GameObject  timer;
    private Timer templateTimer;

	// Use this for initialization
	void Start ()
	{
        timer = new GameObject("timerForgame");
        templateTimer = timer.AddComponent<Timer>();
        timer.SetActive(false);
        gametime(12);
        templateTimer.Start();

    } 
	
	// Update is called once per frame
	void Update () 
	{
      

    }

    private Timer gametime(int duration)
    {
        GameObject copy = (GameObject)Instantiate(timer, Vector3.zero, Quaternion.identity); 
        // Instantiate keeps the template's inactive state, so the copy has to be activated here.
        copy.SetActive(true);
        Timer copyTimer = copy.GetComponent<Timer>();
        copyTimer.SetTimeDuration(duration);
        return copyTimer;
    }

}
