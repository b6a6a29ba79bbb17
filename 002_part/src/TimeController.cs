/*
 * Runs the level countdown and the in-level HUD. Start takes the time limit for the loaded scene's
 * build index and resets the shared static flags. Each frame Update shows the enemy counter and
 * the remaining/total time. It handles the pause button and the Android back key, and it counts
 * down unless paused. On time-out it shows the GameDialogs time-up dialog once and freezes time.
 */
using System.Collections;
using UnityEngine;

public class TimeController : MonoBehaviour
{
    public static bool isTimeOver = false;


    public TextMesh timeTM;
    public TextMesh eneCounter;

    public float timeToCompleteLevel;
    /// <summary>
    /// Indexed by build index, so the loaded scene must be below 23. For example, scene 3 gets 120
    /// seconds and scenes 16 and 17 get 250.
    /// </summary>
    int[] timeToCompleteLevels =
        { 180,180,100,120,150,150,180,180,180,180,180,180,180,180,180,180,250,250,180,180,180,180,180 };
    public static bool isGamePaused;
    public static int enemyCounter;
    public GameObject buttonPaused;
    public GameObject buttonnext;
    public Camera cam;
    RaycastHit hit;
    Ray ray;
    public GameObject maincamera;

    // Use this for initialization
    void Start()
    {
        // Preloads an interstitial for the default location, which is shown when the pause button
        // is hit.
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
        enemyCounter = 0;
        timeToCompleteLevel = timeToCompleteLevels[Application.loadedLevel];
        isTimeOver = false;
        isGamePaused = false;

    }
 
    /// <summary>
    /// WaitForSeconds runs on scaled time, so this coroutine and the two below stall while
    /// timeScale is 0.
    /// </summary>
    IEnumerator Dai_Fail() {
        print("it is called......");
        yield return new WaitForSeconds(1);
        Time.timeScale = 0;
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
    }
    void Update()
    {   
        eneCounter.text = enemyCounter.ToString(); 
        if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
        {
            Application.LoadLevel(2);
        }



        ray = cam.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject == buttonPaused)
                {
                    // Shows the pause dialog, then sets isGamePaused, which stops the countdown
                    // below, and freezes time.
                    GetComponent<GameDialogs>().Dia_Paused(true);
                    isGamePaused = true;
                    ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
                    Time.timeScale = 0;
                }
            }
        }
        

        // timeScale 0 already makes deltaTime 0; the isGamePaused check also stops the countdown
        // in frames where timeScale is not zero.
        if (timeToCompleteLevel >= 0 && !isGamePaused)
        {
            timeToCompleteLevel -= Time.deltaTime;
        }
        // isTimeOver makes this fire once. With 120 seconds it fires on the first frame after 120
        // unpaused seconds.
        if (timeToCompleteLevel < 0 && !isTimeOver)
        {
            maincamera.GetComponent<GameDialogs>().Dia_TimesUp();
            isTimeOver = true;
            Time.timeScale = 0;
        }
        // Truncates toward zero, so 119.7 shows "119/120" and -0.3 shows "0/120".
        timeTM.text = ((int)timeToCompleteLevel).ToString() + "/" + timeToCompleteLevels[Application.loadedLevel].ToString();
    }

    IEnumerator Delay(float t) {
        yield return new WaitForSeconds(t);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
    }

    IEnumerator levelComplete() {
        yield return new WaitForSeconds(2);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
    }
}
