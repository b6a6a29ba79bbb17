/*
 * Reads the "levels" unlock count, treating 0 as 1. It then enables the colliders and hides the
 * lock overlays of the first that many entries. Each left-click hit plays a sound. The back button
 * loads the previous scene, and any other hit loads the scene named after the clicked object.
 * Escape on Android shows the native exit dialog.
 */
using UnityEngine;

public class Levels : MonoBehaviour {

    public GameObject[] levels;
    public GameObject[] locked;
    private int unlockedLevels;
    public GameObject loading;
    public AudioClip buttonsound;
    RaycastHit hit;

    AndroidJavaClass exitClass;
    AndroidJavaObject exitClassObject;
    public GameObject buttonBack;
    
    
	// Use this for initialization
	void Start () 
    {
        // code for back button
        if (Application.platform == RuntimePlatform.Android)
        {
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
            exitClassObject.Call("CreateExitDialog");
        }


        // A missing key reads as 0, so at least one level is always open.
        if (PlayerPrefs.GetInt("levels", 0) == 0)
        {
            PlayerPrefs.SetInt("levels", 1);
        }
        unlockedLevels = PlayerPrefs.GetInt("levels");


        // displaying only the levels which are opened
        for (int i = 0; i < unlockedLevels; i++)
        {
            // levels and locked are paired by index and must each hold at least unlockedLevels
            // entries.
            levels[i].GetComponent<BoxCollider>().enabled = true;
            locked[i].SetActive(false);
        }
	}
	
	// Update is called once per frame
    // handles clicks on levels and the back button
    void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {
            if (Physics.Raycast(ray, out hit))
            {
                // The sound plays for every collider hit, before the target is known.
                GetComponent<AudioSource>().PlayOneShot(buttonsound);
                if (hit.collider.gameObject == buttonBack)
                {
                    Application.LoadLevel(Application.loadedLevel - 1);
                }
                else
                {
                    loading.SetActive(true);
                    // The collider object's name must match a scene name in the build.
                    Application.LoadLevel(hit.collider.name);
                    Debug.Log(hit.collider.name);
                }
            }
        }
        if((Input.GetKeyUp(KeyCode.Escape))&&Application.platform == RuntimePlatform.Android) 
        {
            // Uses the same Android check as Start, the only place where exitClassObject is
            // created.
            exitClassObject.Call("ShowExitDialog");
        }
    }

}
