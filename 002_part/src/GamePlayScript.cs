using UnityEngine;
using UnityEngine.UI;

public class GamePlayScript : MonoBehaviour {

    private GameObject  timer;
    private Timer t;

	// Use this for initialization
	void Start ()
	{
        // The template stays inactive. Only the copies made by gametime run.
        timer = new GameObject("timerForgame");
        t = timer.AddComponent<Timer>();
        timer.SetActive(false);
        // Starts a copy with a duration of 12.
        gametime(12);
        t.Start();

    } 
	
	// Update is called once per frame
	void Update () 
	{
      

    }

    /// <summary>
    /// Returns an active copy of the template with the given duration.
    /// </summary>
    private Timer gametime(int t)
    {
        GameObject a = (GameObject)Instantiate(timer, Vector3.zero, Quaternion.identity); 
        a.SetActive(true);
        Timer b = a.GetComponent<Timer>();
        b.SetTimeDuration(t);
        return b;
    }

}
