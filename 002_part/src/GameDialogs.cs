/*
 * Controls the in-level dialogs and the on-screen 3D buttons. Update raycasts mouse clicks from
 * Cam and acts on the name of the collider it hits. The result Dia_ methods show a panel, set
 * volume to 0, set TimeController.isGamePaused and hide the player controls through
 * DisableVehControls, and they show the interstitial ad requested in Start. Cash and the highest
 * unlocked level are stored in PlayerPrefs under myCash and LevelOpen. Every path that loads a
 * scene or resumes sets AudioListener.volume back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameDialogs : MonoBehaviour
{

	private int cash;
	public GameObject success;
	public GameObject failed;
	public GameObject timesup;
	public GameObject gameover;
	public GameObject paused;
	public GameObject allBG;
	public GameObject Player;
	public GameObject Btns;
	public GameObject map;
	public GameObject rodused;
	public GameObject joyStick;
	public GameObject MD;
	public GameObject health;
	public GameObject pause;
	public TextMesh tmcash;
	public GameObject btn_Paused;
	public GameObject loading;
	
	private int[] timeToCompleteLevels = { 0, 0, 0, 10, 160, 140, 120, 100, 120, 130, 145,150,165 };

    public static bool ads;
    public static bool adschkr = true;
    void Start()
    {
        // adschkr is static, so it keeps its value across scene loads; Start sets it back to true
        // each time this scene starts.
        adschkr = true;
        // Time.timeScale is global and persists across scene loads, so a scene loaded while paused
        // would stay frozen without this reset.
        Time.timeScale = 1;
        GoogleMobileAdsDemoScript.RequestInterstitial();
		// This overwrites any inspector value. Find returns null when no such object exists, and
		// ShowAdd checks for that before using it.
		btn_Paused=GameObject.Find("controllers/pause");
		tmcash.text = PlayerPrefs.GetInt ("myCash").ToString();
	}

	public Camera Cam;
	private RaycastHit hit;
	   
	void Update() {
	   
        // The ray is built every frame but used only on the frame the left button goes down.
        Ray ray=Cam.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown (0)) {
			if(Physics.Raycast(ray,out hit)){
				if(hit.collider.gameObject.name=="Button_resume"){
					// Resume re-enables the TimeController on this object, then restores timeScale
					// and volume after Dia_Paused(false), which sets both to 0.
					transform.GetComponent<TimeController>().enabled=true;
					Dia_Paused(false);
					TimeController.isGamePaused=false;
                    Time.timeScale = 1f;
                    AudioListener.volume = 1f;
                }
							   
				if(hit.collider.gameObject.name=="Button_restart"){
					AudioListener.volume = 1f;
					Application.LoadLevel(Application.loadedLevel);
				}
			
				if(hit.collider.gameObject.name=="Button_main"){
					AudioListener.volume = 1f;
					Application.LoadLevel(0);}
							   
				if(hit.collider.gameObject.name=="Button_next"){
					AudioListener.volume = 1f;
					loading.SetActive(true);
					// Loads the next scene by build index. The loading panel is turned on before
					// the load call.
					Application.LoadLevel(Application.loadedLevel + 1);
				}
							   
				if(hit.collider.gameObject.name=="play"){
                    // play starts the level. Each group of scene indexes turns on the player,
                    // health, pause button, joystick and buttons, hides MD, restores volume, and
                    // enables TimeController plus its own mix of EnemySpawner and EnemySpawner2 on
                    // the MainCamera. Scene indexes not listed skip this setup.
                    if (Application.loadedLevel == 3 || Application.loadedLevel == 6 || Application.loadedLevel == 7 ||
                        Application.loadedLevel == 9 || Application.loadedLevel == 10 || Application.loadedLevel == 11 ||
                        Application.loadedLevel == 14 || Application.loadedLevel == 15 || Application.loadedLevel == 21)
                    {
                        Player.SetActive(true);
                        health.SetActive(true);
                        pause.SetActive(true);
                        AudioListener.volume = 1f;
                        MD.SetActive(false);
                        GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
                        joyStick.SetActive(true);
                        Btns.SetActive(true);
                        GameObject.FindWithTag("MainCamera").GetComponent<EnemySpawner>().enabled = true;
                        GameObject.FindWithTag("MainCamera").GetComponent<EnemySpawner2>().enabled = true;
                    }

                    // Scenes 4 and 5 use only EnemySpawner2 and also activate the MapMarker on
                    // rodused.
                    if (Application.loadedLevel == 4 || Application.loadedLevel == 5)
                    {
                        Player.SetActive(true);
                        health.SetActive(true);
                        pause.SetActive(true);
                        AudioListener.volume = 1f;
                        MD.SetActive(false);
                        GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
                        joyStick.SetActive(true);
                        Btns.SetActive(true);
                        GameObject.FindWithTag("MainCamera").GetComponent<EnemySpawner2>().enabled = true;
                        rodused.GetComponent<MapMarker>().isActive = true;

                    }
                    // Scene 8 uses only EnemySpawner, together with the rodused marker.
                    if (Application.loadedLevel == 8)
                    {
                        Player.SetActive(true);
                        health.SetActive(true);
                        pause.SetActive(true);
                        AudioListener.volume = 1f;
                        MD.SetActive(false);
                        GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
                        joyStick.SetActive(true);
                        Btns.SetActive(true);
                        GameObject.FindWithTag("MainCamera").GetComponent<EnemySpawner>().enabled = true;
                        rodused.GetComponent<MapMarker>().isActive = true;

                    }
                    if (Application.loadedLevel == 12 || Application.loadedLevel == 16 || Application.loadedLevel == 17 ||
                        Application.loadedLevel == 18 || Application.loadedLevel == 20 || Application.loadedLevel == 22)
                    {
                       Player.SetActive(true);
				       health.SetActive(true);
					   pause.SetActive(true);
						AudioListener.volume = 1f;
					   MD.SetActive(false);
						GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
                        joyStick.SetActive(true);
                        Btns.SetActive(true);
                        GameObject.FindWithTag("MainCamera").GetComponent<EnemySpawner2>().enabled = true;
                    }
					// Scene 13 enables both spawners and the rodused marker, while scene 19 below
					// enables only EnemySpawner.
					if(Application.loadedLevel==13){
						Player.SetActive(true);
						health.SetActive(true);
						pause.SetActive(true);
						AudioListener.volume = 1f;
						MD.SetActive(false);
						GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
						joyStick.SetActive(true);
						Btns.SetActive(true);
						GameObject.FindWithTag("MainCamera").GetComponent<EnemySpawner>().enabled = true;
						GameObject.FindWithTag("MainCamera").GetComponent<EnemySpawner2>().enabled = true;
						rodused.GetComponent<MapMarker>().isActive = true;
					}
					if(Application.loadedLevel==19){
						Player.SetActive(true);
						health.SetActive(true);
						pause.SetActive(true);
						AudioListener.volume = 1f;
						MD.SetActive(false);
						GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
						joyStick.SetActive(true);
						Btns.SetActive(true);
						GameObject.FindWithTag("MainCamera").GetComponent<EnemySpawner>().enabled = true;
					}

                    // Runs for any scene when play is hit: it turns on the map's first child
                    // image, its MapCanvasController and the nested images under it.
                    map.transform.GetChild(0).GetComponent<Image>().enabled=true;
					map.transform.GetChild(0).GetComponent<MapCanvasController>().enabled=true;
                    map.transform.GetChild(0).GetChild(0).GetComponent<Image>().enabled=true;
                    map.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Image>().enabled=true;
                    map.transform.GetChild(0).GetChild(1).GetComponent<Image>().enabled=true;
				}

				if(hit.collider.gameObject.name=="home"){
                    AudioListener.volume = 1f;
                    Application.LoadLevel(0);
                }
            }
        }
    }

    public void ShowAdd() {
        GoogleMobileAdsDemoScript.ShowInterstitial();

        // btn_Paused is null when the pause object was not found in Start.
        if (btn_Paused) {
            btn_Paused.SetActive(false);
        }
    }
	//Call Methos
	public void Dia_Success(){
        ShowAdd();
        AudioListener.volume = 0f;
        TimeController.isGamePaused = true;
		// Each success adds 500 to myCash. GetInt returns 0 for an absent key, so the first win
		// stores 500.
		PlayerPrefs.SetInt("myCash",PlayerPrefs.GetInt("myCash")+500);
		success.SetActive (true);
        allBG.SetActive(true);
        DisableVehControls(false);
		// LevelOpen only grows. For example, finishing scene 5 with LevelOpen 3 stores 4, while
		// replaying scene 3 leaves it at 3.
		if (PlayerPrefs.GetInt("LevelOpen") < Application.loadedLevel-1)
		{
		PlayerPrefs.SetInt("LevelOpen",Application.loadedLevel-1);
		}
		print ("LevelOpen..... = " + PlayerPrefs.GetInt("LevelOpen"));
    }
	
	public void Dia_Failed(){
        ShowAdd();
        AudioListener.volume = 0f;
        TimeController.isGamePaused = true;
		failed.SetActive (true);
        allBG.SetActive(true);
        DisableVehControls(false);
    }

	/// <summary>
	/// Always zeroes volume and timeScale, whatever show is. Resume paths have to set both back after
	/// calling this.
	/// </summary>
	public void Dia_Paused(bool show){
        AudioListener.volume = 0f;
        Time.timeScale = 0;
        paused.SetActive (show);
        allBG.SetActive(show);
        // When show is true the player controls and map are hidden; when it is false they are
        // restored.
        DisableVehControls(!show);
    }

	public void Dia_GameOver(){
        AudioListener.volume = 0f;
        TimeController.isGamePaused = true;
		gameover.SetActive (true);
        allBG.SetActive(true);
        DisableVehControls(false);
        // Unlike the other result dialogs, this one shows the ad after the panel and controls have
        // changed.
        ShowAdd();
    }

	public void Dia_TimesUp(){
        ShowAdd();
        AudioListener.volume = 0f;
        TimeController.isGamePaused = true;
		timesup.SetActive (true);
        allBG.SetActive(true);
        DisableVehControls(false);
    }

	//Control
	public void DisableVehControls(bool active){
        // false deactivates the player object, the joystick, the buttons and the whole map object,
        // not just the map's images.
        Player.SetActive(active);
		joyStick.SetActive (active);
		Btns.SetActive(active);
        map.SetActive(active);
    }
	
	//BTN
	public void Btn_Main(){
		AudioListener.volume = 1f;
		Application.LoadLevel (0);
	}

	public void Btn_Restart(){
		AudioListener.volume = 1f;
		Application.LoadLevel (Application.loadedLevel);
		loading.SetActive (true);
	}

	public void Btn_Next(){

            AudioListener.volume = 1f;
            // Always loads scene 2, unlike the Button_next raycast path, which loads the following
            // scene index.
            Application.LoadLevel (2);
        print("Application");

    }

	public void Btn_Resume(){
		Dia_Paused (false);
		TimeController.isGamePaused = false;
        // Must run after Dia_Paused(false), which sets volume and timeScale to 0.
        Time.timeScale = 1;
        AudioListener.volume = 1f;
    }
}
