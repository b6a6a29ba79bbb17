/*
 * Reads the saved unlock count in Awake, keeps it between 1 and 20, and every frame enables the
 * buttons and hides the lock icons of that many entries in levels. Each buttonN handler shows the
 * loading overlay, hides the back button and its own image, then loads scene N+3. Escape on
 * Android and backbuttton both load the scene two build indices below the current one. A left
 * click over any physics collider plays bsound.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection1 : MonoBehaviour
{
    public bool check;
    public GameObject backBtn;
    public GameObject loading;
    public GameObject left;
    public GameObject rite;
    public GameObject secpart1;
    public GameObject secpart2;
    public GameObject lev;
    RaycastHit hit;
    public GameObject button01;
    public GameObject[] levels;
    GameObject lockicon;
    public int levelOpen;
    public AudioClip bsound;
    /// <summary>
    /// Set only in Start and only on Android, after which the native exit dialog has been created.
    /// </summary>
    AndroidJavaClass exitClass;
    AndroidJavaObject exitClassObject;
    void Awake()
    {
        Debug.Log(PlayerPrefs.GetInt("LevelOpen"));
        // GetInt returns 0 when the key has never been saved, so a first run starts with level one
        // open.
        if (PlayerPrefs.GetInt("LevelOpen") == 0)
        {
            PlayerPrefs.SetInt("LevelOpen", 1);

        }
        // after the last level is completed, don't show a level after it
        if (PlayerPrefs.GetInt("LevelOpen") == 21)
        {
            // A count of exactly 21 is stored back as 20, so the loop in Update stays within
            // twenty entries.
            PlayerPrefs.SetInt("LevelOpen", 20);

        }
        levelOpen = PlayerPrefs.GetInt("LevelOpen");
        print("levelOPn..... = " + levelOpen);
    }



    // Use this for initialization
    void Start()
    {
        // code for back button
        if (Application.platform == RuntimePlatform.Android)
        {
            // Builds the native exit dialog once, so that it can be shown later.
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
            exitClassObject.Call("CreateExitDialog");
        }

    }

    // Update is called once per frame
    void Update()
    {
        if ((Input.GetKeyUp(KeyCode.Escape)) && Application.platform == RuntimePlatform.Android)
        {
            // Goes back two build indices. For example, from scene 2 it loads scene 0.
            Application.LoadLevel(Application.loadedLevel - 2);
        }
        // Runs every frame, not once, so any change to levelOpen shows on the next frame. levels
        // must hold at least levelOpen entries. Child 0 of each entry is taken to be its lock
        // icon.
        for (int i = 0; i < levelOpen; i++)
        {
            levels[i].GetComponent<Button>().enabled = true;
            lockicon = levels[i].transform.GetChild(0).gameObject;
            lockicon.SetActive(false);
        }
        
        
        // Casts into the 3D physics scene, so only colliders react. UI Buttons without colliders
        // do not count.
        check = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
        
        
        
        if (check == true)
        {
            // The sound plays on any hit collider, whichever it is. It plays only on the frame the
            // button goes down, while check is computed every frame.
            if (Input.GetMouseButtonDown(0))
            {

                GetComponent<AudioSource>().PlayOneShot(bsound);
            }
        }
    }
    /// <summary>
    /// The scene index is the button number plus 3. For example, button0 loads 3 and button19 loads
    /// 22. The image is hidden before the load starts.
    /// </summary>
    public void button0()
    {
        loading.SetActive(true);
        backBtn.SetActive(false);
        levels[0].GetComponent<Image>().enabled = false;
        Application.LoadLevel(3);
    }

    public void button1()
    {
        loading.SetActive(true);
        backBtn.SetActive(false);
        levels[1].GetComponent<Image>().enabled = false;
        Application.LoadLevel(4);
    }
    public void button2()
    {
        loading.SetActive(true);
        backBtn.SetActive(false);
        levels[2].GetComponent<Image>().enabled = false;
        Application.LoadLevel(5);
    }
    public void button3()
    {
        loading.SetActive(true);
        backBtn.SetActive(false);
        levels[3].GetComponent<Image>().enabled = false;
        Application.LoadLevel(6);
    }
    public void button4()
    {
        loading.SetActive(true);
        backBtn.SetActive(false);
        levels[4].GetComponent<Image>().enabled = false;
        Application.LoadLevel(7);
    }
    public void button5()
    {
        loading.SetActive(true);
        backBtn.SetActive(false);
        levels[5].GetComponent<Image>().enabled = false;
        Application.LoadLevel(8);
    }
    public void button6()
    {
        loading.SetActive(true);
        backBtn.SetActive(false);
        levels[6].GetComponent<Image>().enabled = false;
        Application.LoadLevel(9);
    }
    public void button7()
    {
        loading.SetActive(true);
        backBtn.SetActive(false);
        levels[7].GetComponent<Image>().enabled = false;
        Application.LoadLevel(10);
    }
    public void button8()
    {
        loading.SetActive(true);
        backBtn.SetActive(false);
        levels[8].GetComponent<Image>().enabled = false;
        Application.LoadLevel(11);
    }
    public void button9()
    {
        loading.SetActive(true);
        backBtn.SetActive(false);
        levels[9].GetComponent<Image>().enabled = false;
        Application.LoadLevel(12);
    }
    public void button10()
    {
        loading.SetActive(true);
        backBtn.SetActive(false);
        levels[10].GetComponent<Image>().enabled = false;
        Application.LoadLevel(13);
    }
    public void button11()
    {
        loading.SetActive(true);
        backBtn.SetActive(false);
        levels[11].GetComponent<Image>().enabled = false;
        Application.LoadLevel(14);
    }
    public void button12()
    {
        loading.SetActive(true);
        backBtn.SetActive(false);
        levels[12].GetComponent<Image>().enabled = false;
        Application.LoadLevel(15);
    }
    public void button13()
    {
        loading.SetActive(true);
        backBtn.SetActive(false);
        levels[13].GetComponent<Image>().enabled = false;
        Application.LoadLevel(16);
    }
    public void button14()
    {
        loading.SetActive(true);
        backBtn.SetActive(false);
        levels[14].GetComponent<Image>().enabled = false;
        Application.LoadLevel(17);
    }

    public void button15()
    {
        loading.SetActive(true);
        backBtn.SetActive(false);
        levels[15].GetComponent<Image>().enabled = false;
        Application.LoadLevel(18);
    }
    public void button16()
    {
        loading.SetActive(true);
        backBtn.SetActive(false);
        levels[16].GetComponent<Image>().enabled = false;
        Application.LoadLevel(19);
    }
    public void button17()
    {
        loading.SetActive(true);
        backBtn.SetActive(false);
        levels[17].GetComponent<Image>().enabled = false;
        Application.LoadLevel(20);
    }
    public void button18()
    {
        loading.SetActive(true);
        backBtn.SetActive(false);
        levels[18].GetComponent<Image>().enabled = false;
        Application.LoadLevel(21);
    }
    public void button19()
    {
        loading.SetActive(true);
        backBtn.SetActive(false);
        levels[19].GetComponent<Image>().enabled = false;
        Application.LoadLevel(22);
    }

    /// <summary>
    /// Same target as the Android Escape key: two build indices back.
    /// </summary>
    public void backbuttton()
    {
        Application.LoadLevel(Application.loadedLevel - 2);
    }
}
