/*
 * Runs the gun selection menu. The left and right arrows step through Guns, showing one at a time,
 * and shownGun tracks the shown index. The buy button unlocks that gun when the saved score beats
 * its price. Unlock state is stored in PlayerPrefs as Gun plus the index and is read again every
 * frame to show or hide Locked. On Android, Start creates a native exit dialog, which is shown
 * when Escape is released.
 */
using UnityEngine;


public class GunSelection : MonoBehaviour
{

    public TextMesh txTotalSocre;
    public GameObject Locked;

    public GameObject[] Guns;
    int Currentindex;
    private bool IscurrentGunLocked;
    private int Totalscore;
    private int[] gunPoints;
    int shownGun;
    public GameObject right;
    public GameObject left;
    private RaycastHit hit;
    public GameObject Select;
    public GameObject buyButton;
    public GameObject backButton;
    AndroidJavaClass exitClass;
    AndroidJavaObject exitClassObject;
    public AudioClip buttonClick;
    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // This runs on Android only. On other platforms exitClassObject stays null, which is
            // why the Escape check below also tests the platform.
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");  // create java class object
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
            exitClassObject.Call("CreateExitDialog");
        }
        
        Time.timeScale = 1f;
        txTotalSocre.text = ("Total Score = " + PlayerPrefs.GetInt("Score").ToString());
        Totalscore = PlayerPrefs.GetInt("Score");
        // Prices by gun index: gun 0 costs 0 and gun 1 costs 2500.
        gunPoints = new int[] { 0, 2500};
        IscurrentGunLocked = false;
        Currentindex = 0;
        // shownGun is still 0 here, so gun 0 is marked unlocked on every start.
        PlayerPrefs.SetInt("Gun" + shownGun, 1);
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

        }
        if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
        {
            exitClassObject.Call("ShowExitDialog");
        }


         Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown (0))
        {
			if(Physics.Raycast(ray,out hit)){
                GetComponent<AudioSource>().PlayOneShot(buttonClick);
                if (hit.collider.gameObject==left)
                {
					// Gun Pass is written on every arrow tap, even when the index is already at
					// the end and does not move.
					PlayerPrefs.SetInt ("Gun Pass", 0);
                    if (Currentindex > 0)
                    {
                        Guns[Currentindex].SetActive(false);
                        Currentindex--;
                        Guns[Currentindex].SetActive(true);
						// shownGun holds the shown gun index that the buy and lock checks use.
						shownGun=Currentindex;
                    }   

                }
                if (hit.collider.gameObject ==right)
                {
					PlayerPrefs.SetInt ("Gun Pass", 1);
                    if (Currentindex < Guns.Length-1)
                    {
                      Guns[Currentindex].SetActive(false);
                      Currentindex++;
                      Guns[Currentindex].SetActive(true);
						if (Currentindex>0){
						shownGun=Currentindex;
						}
                    }
                }
				if (hit.collider.gameObject ==Select)
				{
                    // Select moves on to the next scene by build index.
                    Application.LoadLevel(Application.loadedLevel + 1);
				}

			
           
				if(hit.collider.gameObject==buyButton)
				{
				CheckLocked (shownGun);
                    print(shownGun);
                }

	

				if(hit.collider.gameObject==backButton){
					Application.LoadLevel(0);
				}
			}
		}
        // Lock state is read again from PlayerPrefs every frame. Locked is hidden once "Gun" plus
        // the index is 1, and shown otherwise.
        if (PlayerPrefs.GetInt("Gun" + shownGun) == 1)
        {
            Locked.SetActive(false);
            IscurrentGunLocked = false;
        }
        else
        {
            Locked.SetActive(true);
            IscurrentGunLocked = true;
        }
    
	}


	void CheckLocked(int current){
		// The comparison is strictly greater, so a score of exactly 2500 does not unlock gun 1.
		// current > 0 keeps gun 0 out of this path, since Start already unlocks it. The price is
		// not deducted from the score when a gun is unlocked.
		if (Totalscore > gunPoints [current] && current>0) {
            print("here");
			IscurrentGunLocked = false;
	        PlayerPrefs.SetInt("Gun" + shownGun, 1);
        } else {
			IscurrentGunLocked = true;
        }
    }

   
   
  
  
    
}
