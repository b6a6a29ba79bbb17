/*
 * Keeps the player's score for a level and handles the Android back key. ScoreIncrease adds each
 * gain to a running total shown in a TextMesh, and also adds it to the saved "Score" preference.
 * Each frame, Update sets the target score from the chosen level. On Android, Update also shows a
 * native exit dialog when Escape is released. Start must run first, because it creates the Java
 * object that Update calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class BulletHit : MonoBehaviour
{
    public enum LevelSelect
    {
        Level1,
        Level2,
        Level3,
        Level4,
        Level5
    }
    /// <summary>
    /// Running total for this level; it starts from the Inspector value, not from the saved score.
    /// </summary>
    public int scoreUp;
    public TextMesh scoreCal;
    public LevelSelect levelSelect;
    /// <summary>
    /// Set every frame from levelSelect: 1000 for Level1, rising by 500 per level up to 3000 for
    /// Level5.
    /// </summary>
    private int targetscore = 0;
    public GameObject dia_missionComplete;
    private AndroidJavaClass exitClass;
    private AndroidJavaObject exitClassObject;
    public GameObject spwnr;
    private GameObject[] Enemies;
    
    public bool isDestroy;
    public AudioClip audio_CompleteMission;
    private void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Only on Android: fetches the Java-side instance and builds its exit dialog once, so
            // later key releases only need to show it.
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
            exitClassObject.Call("CreateExitDialog");
        }
        adsCheck1 = false;
        adsCheck2 = false;
        adsCheck3 = false;
        adsCheck4 = false;
        adsCheck5 = false;
    }
    public Camera Cam;
    RaycastHit hit;
    public AudioClip buttonClick;
    public GameObject button_level;
    public GameObject button_rest;
    public GameObject button_main;

    private bool adsCheck1, adsCheck2, adsCheck3, adsCheck4, adsCheck5;
    void Update()
    {
        // Looked up again every frame, so the array holds only the enemies present in that frame.
        Enemies = GameObject.FindGameObjectsWithTag("Enemy");
        switch (levelSelect)
        {
            case LevelSelect.Level1:
                targetscore = 1000;
                break;
            case LevelSelect.Level2:
                targetscore = 1500;
                break;
            case LevelSelect.Level3:
                targetscore = 2000;
                break;
            case LevelSelect.Level4:
                targetscore = 2500;
                break;
            case LevelSelect.Level5:
                targetscore = 3000;
                break;
            default:
                break;
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        }
        // Acts on key release. exitClassObject is set only on Android, so the same platform check
        // guards this call.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                exitClassObject.Call("ShowExitDialog");
            }
        }
    }
    private void OnGUI()
    {
    }
    public void ScoreIncrease(int a)
    {
        scoreUp = scoreUp + a;
        scoreCal.text = scoreUp.ToString();
        // Adds only the gain a to the saved value: gains of 10 then 20 save 10, then 30.
        PlayerPrefs.SetInt("Score", (a + PlayerPrefs.GetInt("Score")));
    }
}
