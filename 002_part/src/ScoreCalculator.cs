/*
 * Adds 300 points per headshot and plays a popup. It resets HeadShotScore to its starting local
 * position, shows it, and moves it with iTween to local y 15.25125 over 2 seconds, then hides it.
 */
using UnityEngine;

public class ScoreCalculator : MonoBehaviour
{ 
    int Score=0;    
    public GameObject HeadShotScore;
    Vector3 StartPosition;

    void Start()
    { 
        // Captured once, so every popup restarts from the same spot even if an earlier tween moved
        // it.
        StartPosition = HeadShotScore.transform.localPosition;
    }

    public void ScoreCalculate()
    { 
    }
    public void ScoreCalculateHeadShot()
    {
           
            Score = Score + 300;
            HeadShotScore.transform.localPosition = StartPosition;
            HeadShotScore.SetActive(true);
            // oncompletetarget is this object, so iTween calls Disappear on it by name; renaming
            // that method breaks the hide.
            iTween.MoveTo(HeadShotScore, iTween.Hash("y", 15.25125f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "Disappear", "oncompletetarget", transform.gameObject));
         
    }
    void OnGUI()
    { 

    }
    void Disappear()
    {            
        HeadShotScore.SetActive(false);      
    }
}
