using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level select driven by 3D colliders and raycasts. Progress is the "levels" count of unlocked
/// levels.
/// </summary>
public class LevelSelectionSceneScript : MonoBehaviour
{

    public AudioClip sound_touch;
    private RaycastHit hit;
   
    public GameObject[] LevelPictures;
    public GameObject levelLockedDialogue;
    public GameObject[] Locks;
    public GameObject Backbutton;
    public GameObject loading;

    private int totalLevels = 20;
    private int unlockedLevels;
    private int selectedLevel;

    bool IsShowLevelLockDialogue = false;
   
    // Use this for initialization
    void Start()
    {
        // Playerpref for unlocked levels
        if (PlayerPrefs.GetInt("levels", 0) == 0)
        {
            PlayerPrefs.SetInt("levels", 1);
        }
        unlockedLevels = PlayerPrefs.GetInt("levels");

       
        // Locks run from the first locked index to the end. With 3 unlocked, locks 3 and up are
        // shown.
        LevelLockDisplay(unlockedLevels);
    }

    // Update is called once per frame
    void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))          // left mouse button click...
        {
            if (Physics.Raycast(ray, out hit))
            {
                // checking which level image got clicked...and calling that level
                for (int i = 0; i < LevelPictures.Length; i++)
                {
                    // While the locked dialogue is open, level taps are ignored, so only its close
                    // collider responds.
                    if ((hit.collider.gameObject == LevelPictures[i].gameObject) && (!IsShowLevelLockDialogue))
                    {
                        CheckLevelLocked(i);                                          // checking if the level is locked or opened
                    }
                }
                // checking if level is locked and the dialogue is shown...!if then the close it
                if (hit.collider.gameObject == levelLockedDialogue.transform.GetChild(0).gameObject)
                {
                    Debug.Log("dissappear");
                    GetComponent<AudioSource>().PlayOneShot(sound_touch);                    // play button sound
                    IsShowLevelLockDialogue = false;                                         // level locked dialogue activity status
                    levelLockedDialogue.transform.GetChild(0).gameObject.SetActive(false);   // close the hit collider 
                    levelLockedDialogue.SetActive(false);                                    // close the dialogue
                }

                // checks if collider is back button
                if ((hit.collider.gameObject == Backbutton) && (!IsShowLevelLockDialogue))
                {
                    GetComponent<AudioSource>().PlayOneShot(sound_touch);    // play button sound and revert to previous scene
                    // Back steps one scene down the build order.
                    Application.LoadLevel(Application.loadedLevel - 1);
                }
            }

        }
    }

    // for tap sound
    public void sound_click()
    {
        GetComponent<AudioSource>().PlayOneShot(sound_touch);
    }
    /// <summary>
    /// index is the zero-based picture index. It counts as open when below the unlocked count, e.g.
    /// 3 unlocked opens 0, 1 and 2.
    /// </summary>
    public void CheckLevelLocked(int index)
    {
        GetComponent<AudioSource>().PlayOneShot(sound_touch);      // play button sound

        if (index < unlockedLevels)
        {
            PlayerPrefs.Save();                                       // save player prefs data
            loading.SetActive(true);                                 // activate loading
            Application.LoadLevel(index + 3);                          // call the level...loading it
        }
        else
        {
            levelLockedDialogue.SetActive(true);                     // dialogue that the level is locked
            IsShowLevelLockDialogue = true;                          // activate the dilogue bool
            // Without this collider the dialogue could not be closed, because Update only closes
            // it on a hit on child 0.
            levelLockedDialogue.transform.GetChild(0).gameObject.SetActive(true);  // hit collider to close the window
        }
    }
    public void LevelLockDisplay(int firstLocked)                            // show the level locks
    {
        for (int i = firstLocked; i < Locks.Length; i++)
        {
            Locks[i].SetActive(true);
        }
    }
    
}
