/*
 * Drives the level-select menu. Unlock values read in Awake enable level buttons in Start. A
 * click, through a buttonN method or the per-frame raycast in Update, hides the level grid and
 * back button, shows that level's preview with close and start controls, and sets the matching
 * static lN flag. Start then loads the scene named after the set flag, and close_func clears every
 * flag and preview and restores the grid. The lN flags are the only link between a selection and
 * the later start.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelSelection : MonoBehaviour {
	
	public bool check;
	/// <summary>
	/// Filled by the raycast in Update and read only when check is true.
	/// </summary>
	RaycastHit hit ;
	/// <summary>
	/// Level buttons indexed from 0. Start touches indices 1 to 4, 6 to 9 and 11 to 14, so the
	/// array must hold at least 15 entries.
	/// </summary>
	public GameObject[] levels ;
	
	/// <summary>
	/// Preview panels m1 to m16, one per level: each is shown when its level is picked and hidden
	/// again by close_func.
	/// </summary>
	public GameObject m1;
	public GameObject m2;
	public GameObject m3;
	public GameObject m4;
	public GameObject m5;
	public GameObject m6;
	public GameObject m7;
	public GameObject m8;
	public GameObject m9;
	public GameObject m10;
	public GameObject m11;
	public GameObject m12;
	public GameObject m13;
	public GameObject m14;
	public GameObject m15;
	public GameObject m16;
	public GameObject close;
	public GameObject start;
	
	/// <summary>
	/// Selection flags, static so they outlive this component; Awake and Start both clear them, so
	/// a flag left from an earlier visit to the menu cannot start a level on its own.
	/// </summary>
	public static bool l1;
	public static bool l2;
	public static bool l3;
	public static bool l4;
	public static bool l5;
	public static bool l6;
	public static bool l7;
	public static bool l8;
	public static bool l9;
	public static bool l10;
	public static bool l11;
	public static bool l12;
	public static bool l13;
	public static bool l14;
	public static bool l15;
	public static bool l16;
	/// <summary>
	/// Container of the level buttons, hidden while a preview is open and shown again by
	/// close_func.
	/// </summary>
	public GameObject lvl ;
	
	// videos
	public GameObject ms1;
	/// <summary>
	/// ms1 to ms15 are shown only by the button1 to button15 methods; the raycast path in Update
	/// shows the m panel alone.
	/// </summary>
	public GameObject ms2;
	public GameObject ms3;
	public GameObject ms4;
	public GameObject ms5;
	public GameObject ms6;
	public GameObject ms7;
	public GameObject ms8;
	public GameObject ms9;
	public GameObject ms10;
	public GameObject ms11;
	public GameObject ms12;
	public GameObject ms13;
	public GameObject ms14;
	public GameObject ms15;
	
	// unlock button for boos
	
	public GameObject button00_Lock2 ;
	public GameObject button01_Lock2 ;
	public GameObject button00_Lock3 ;
	public GameObject button01_Lock3 ;
	public GameObject button00_Lock4 ;
	public GameObject button01_Lock4 ;
	public GameObject button00_Lock5 ;
	public GameObject button01_Lock5 ;
	
	// unlock button for suv
	
	public GameObject button02_Lock2 ;
	public GameObject button03_Lock2 ;
	public GameObject button02_Lock3 ;
	public GameObject button03_Lock3 ;
	public GameObject button02_Lock4 ;
	public GameObject button03_Lock4 ;
	public GameObject button02_Lock5 ;
	public GameObject button03_Lock5 ;
	
	// unlock button for zoom
	
	public GameObject button04_Lock2 ;
	public GameObject button05_Lock2 ;
	public GameObject button04_Lock3 ;
	public GameObject button05_Lock3 ;
	public GameObject button04_Lock4 ;
	public GameObject button05_Lock4 ;
	public GameObject button04_Lock5 ;
	public GameObject button05_Lock5 ;
	int levelOpen3 ;
	int levelOpen3_close ;
	
	/// <summary>
	/// Boos unlock values from PlayerPrefs. Only a value of 1 enables a button; anything else,
	/// including the 0 returned for a missing key, leaves the button as the scene set it.
	/// </summary>
	int booslvl1;
	int booslvl2;
	int booslvl3;
	int booslvl4;
	int booslvl5;
	
	/// <summary>
	/// Same rule for the LevelOpenSuv_lvlN keys.
	/// </summary>
	int s_booslvl1;
	int s_booslvl2;
	int s_booslvl3;
	int s_booslvl4;
	int s_booslvl5;
	
	/// <summary>
	/// Same rule for the LevelOpenZoom_lvlN keys; each field is read from its own key in Awake
	/// whatever its declaration order.
	/// </summary>
	int zoomlvl1;
	int zoomlvl2;
	int zoomlvl5;
	int zoomlvl3;
	int zoomlvl4;
	
	// set the skull and aim
	public Sprite skull;
	public Sprite aim;
	public Sprite skull_low;
	public AudioClip bsound;
	public GameObject back;
	public GameObject loading;
	/// <summary>
	/// Android bridge objects, created only when running on Android and used to build and later
	/// show the native exit dialog.
	/// </summary>
	AndroidJavaClass exitClass;
    AndroidJavaObject exitClassObject;
	
	void Awake()
	{
		// Sets time scale to 1 so the menu runs at normal speed whatever value an earlier scene
		// left.
		Time.timeScale = 1f;
		l1=false;
		l2=false;
		l3=false;
		l4=false;
		l5=false;
		l6=false;
		l7=false;
		l8=false;
		l9=false;
		l10=false;
		l11=false;
		l12=false;
		l13=false;
		l14=false;
		l15=false;
		l16=false;
		
		// Reading every unlock value here, before Start runs, lets Start enable buttons from them.
		booslvl1 = PlayerPrefs.GetInt("LevelOpenBoos_lvl1");
		booslvl2 = PlayerPrefs.GetInt("LevelOpenBoos_lvl2");
		booslvl3 = PlayerPrefs.GetInt("LevelOpenBoos_lvl3");
		booslvl4 = PlayerPrefs.GetInt("LevelOpenBoos_lvl4");
		booslvl5 = PlayerPrefs.GetInt("LevelOpenBoos_lvl5");
		
		s_booslvl1 = PlayerPrefs.GetInt("LevelOpenSuv_lvl1");
		s_booslvl2 = PlayerPrefs.GetInt("LevelOpenSuv_lvl2");
		s_booslvl3 = PlayerPrefs.GetInt("LevelOpenSuv_lvl3");
		s_booslvl4 = PlayerPrefs.GetInt("LevelOpenSuv_lvl4");
		s_booslvl5 = PlayerPrefs.GetInt("LevelOpenSuv_lvl5");
		
		zoomlvl1 = PlayerPrefs.GetInt("LevelOpenZoom_lvl1");
		zoomlvl2 = PlayerPrefs.GetInt("LevelOpenZoom_lvl2");
		zoomlvl3 = PlayerPrefs.GetInt("LevelOpenZoom_lvl3");
		zoomlvl4 = PlayerPrefs.GetInt("LevelOpenZoom_lvl4");
		zoomlvl5 = PlayerPrefs.GetInt("LevelOpenZoom_lvl5");
	}
	void Start () {
		Time.timeScale = 1f;
		l1=false;
		l2=false;
		l3=false;
		l4=false;
		l5=false;
		l6=false;
		l7=false;
		l8=false;
		l9=false;
		l10=false;
		l11=false;
		l12=false;
		l13=false;
		l14=false;
		l15=false;
		l16=false;
		
		// operation to unlock boos levels
		if(booslvl1==1)
		{
			// Worked example: LevelOpenBoos_lvl1 stored as 1 enables the Button on levels[11];
			// boos values 1 to 4 map to indices 11 to 14.
			levels[11].GetComponent<Button>().enabled = true ;
		}
		if(booslvl2==1)
		{
			levels[12].GetComponent<Button>().enabled = true ;
		}
		if(booslvl3==1)
		{
			levels[13].GetComponent<Button>().enabled = true ;
		}
		if(booslvl4==1)
		{
			levels[14].GetComponent<Button>().enabled = true ;
		}
		if(booslvl5==1)
		{
		}
		
		// operation to unlock suv levels
		if(s_booslvl1==1)
		{
			// Suv values 1 to 4 map to indices 1 to 4.
			levels[1].GetComponent<Button>().enabled = true ;
		}
		if(s_booslvl2==1)
		{
			levels[2].GetComponent<Button>().enabled = true ;
		}
		if(s_booslvl3==1)
		{
			levels[3].GetComponent<Button>().enabled = true ;
		}
		if(s_booslvl4==1)
		{
			levels[4].GetComponent<Button>().enabled = true ;
		}
		if(s_booslvl5==1)
		{
		}
		
		// operation to unlock zoom levels
		if(zoomlvl1==1)
		{
			// Zoom values 1 to 4 map to indices 6 to 9.
			levels[6].GetComponent<Button>().enabled = true ;
		}
		if(zoomlvl2==1)
		{
			levels[7].GetComponent<Button>().enabled = true ;
		}
		if(zoomlvl3==1)
		{
			levels[8].GetComponent<Button>().enabled = true ;
		}
		if(zoomlvl4==1)
		{
			levels[9].GetComponent<Button>().enabled = true ;
		}
		if(zoomlvl5==1)
		{
		}
		
		if (Application.platform == RuntimePlatform.Android)
		{
			// Gets the Java singleton through its static instance method and builds the exit
			// dialog up front; Update only shows it.
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
			 
			 exitClassObject.Call("CreateExitDialog");
		}	

	}
	
	void Update () {
	
		
		// Forced back to 1 every frame, so any pause set while the menu is active is undone on the
		// next frame.
		Time.timeScale = 1f;
		if(Input.GetKeyDown (KeyCode.Escape))
		{
		}
		if (Input.GetKeyUp(KeyCode.Escape))
 		{
			// exitClassObject exists only on Android, and this check limits the call to the same
			// platform; the dialog opens on key release.
			if(Application.platform == RuntimePlatform.Android)
			{
			exitClassObject.Call("ShowExitDialog");
			}
		}
		
		// Casts a physics ray from the main camera through the pointer, so only objects with
		// colliders can be picked, and a main camera must exist.
		check = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit);
		if(check && Input.GetMouseButtonDown(0))
		{
			// For one hit the checks run in order: close, start, level name, then back, and more
			// than one of them can act on the same click.
			if(close == hit.collider.gameObject)
			{
				print("jjjjjjjjjjj");
				close_func();
			}
			if(start == hit.collider.gameObject)
			{
				loading.SetActive(true);
				// The else-if chain starts the lowest-numbered selected level if several flags are
				// set.
				if(l1)
				{
					Application.LoadLevel("level1");
				}
				else if(l2)
				{
					Application.LoadLevel("level2");
				}
				else if(l3)
				{
					Application.LoadLevel("level3");
				}
				else if(l4)
				{
					Application.LoadLevel("level4");
				}
				else if(l5)
				{
					Application.LoadLevel("level5");
				}
				else if(l6)
				{
					Application.LoadLevel("level6");
				}
				else if(l7)
				{
					Application.LoadLevel("level7");
				}
				else if(l8)
				{
					Application.LoadLevel("level8");
				}
				else if(l9)
				{
					Application.LoadLevel("level9");
				}
				else if(l10)
				{
					Application.LoadLevel("level10");
				}
				else if(l11)
				{
					Application.LoadLevel("level11");
				}
				else if(l12)
				{
					Application.LoadLevel("level12");
				}
				else if(l13)
				{
					Application.LoadLevel("level13");
				}
				else if(l14)
				{
					Application.LoadLevel("level14");
				}
				else if(l15)
				{
					Application.LoadLevel("level15");
				}
				else if(l16)
				{
					Application.LoadLevel("level16");
				}
				
			}
			// A hit on any object other than back opens a preview when its name is level1 to
			// level16; names that match none do nothing.
			if(hit.collider != null && hit.collider.gameObject != back )
			{
				if(hit.collider.name == "level1")
				{
					lvl.SetActive(false);
					back.SetActive(false);
					m1.SetActive(true);
					close.SetActive(true);
					start.SetActive(true);
					
					
					l1=true;
					}
				else if(hit.collider.name == "level2")
				{
					lvl.SetActive(false);
					back.SetActive(false);
					m2.SetActive(true);
					close.SetActive(true);
					start.SetActive(true);
					
					
					l2=true;
				}
				else if(hit.collider.name == "level3")
				{
					lvl.SetActive(false);
					back.SetActive(false);
					m3.SetActive(true);	
					close.SetActive(true);
					start.SetActive(true);
					
					l3=true;
				}
				else if(hit.collider.name == "level4")
				{
					lvl.SetActive(false);
					back.SetActive(false);
					m4.SetActive(true);	
					close.SetActive(true);
					start.SetActive(true);
					
					l4=true;
				}
				else if(hit.collider.name == "level5")
				{
					lvl.SetActive(false);
					back.SetActive(false);
					m5.SetActive(true);	
					close.SetActive(true);
					start.SetActive(true);
					
					l5=true;
				}
				else if(hit.collider.name == "level6")
				{
					lvl.SetActive(false);
					back.SetActive(false);
					m6.SetActive(true);	
					close.SetActive(true);
					start.SetActive(true);
					
					l6=true;
				}
				else if(hit.collider.name == "level7")
				{
					lvl.SetActive(false);
					back.SetActive(false);
					m7.SetActive(true);	
					close.SetActive(true);
					start.SetActive(true);
					
					l7=true;
				}
				else if(hit.collider.name == "level8")
				{
					lvl.SetActive(false);
					back.SetActive(false);
					m8.SetActive(true);	
					close.SetActive(true);
					start.SetActive(true);
					
					l8=true;
				}
				else if(hit.collider.name == "level9")
				{
					lvl.SetActive(false);
					back.SetActive(false);
					m9.SetActive(true);	
					close.SetActive(true);
					start.SetActive(true);
					
					l9=true;
				}
				else if(hit.collider.name == "level10")
				{
					lvl.SetActive(false);
					back.SetActive(false);
					m10.SetActive(true);	
					close.SetActive(true);
					start.SetActive(true);
					
					l10=true;
				}
				else if(hit.collider.name == "level11")
				{
					lvl.SetActive(false);
					back.SetActive(false);
					m11.SetActive(true);	
					close.SetActive(true);
					start.SetActive(true);
					
					l11=true;
				}
				else if(hit.collider.name == "level12")
				{
					lvl.SetActive(false);
					back.SetActive(false);
					m12.SetActive(true);	
					close.SetActive(true);
					start.SetActive(true);
					
					l12=true;
				}
				else if(hit.collider.name == "level13")
				{
					back.SetActive(false);
					lvl.SetActive(false);
					m13.SetActive(true);	
					close.SetActive(true);
					start.SetActive(true);
					
					l13=true;
				}
				else if(hit.collider.name == "level14")
				{
					lvl.SetActive(false);
					back.SetActive(false);
					m14.SetActive(true);	
					close.SetActive(true);
					start.SetActive(true);
					
					l14=true;
				}
				else if(hit.collider.name == "level15")
				{
					lvl.SetActive(false);
					back.SetActive(false);
					m15.SetActive(true);	
					close.SetActive(true);
					start.SetActive(true);
					
					l15=true;
				}
				else if(hit.collider.name == "level16")
				{
					lvl.SetActive(false);
					back.SetActive(false);
					m16.SetActive(true);	
					close.SetActive(true);
					start.SetActive(true);
					
					l16=true;
				}
				
				
			}
			else
			{
			// Reached only when the hit is back, because a successful raycast always has a
			// collider; the current scene is requested here and build index 1 below.
			Application.LoadLevel(Application.loadedLevel);	
			}
			 
			
			if(back == hit.collider.gameObject)
			{
				Application.LoadLevel(1);
			}
		}
	}
	
	public void button1()
	{
		
		// Entry points for UI buttons: each shows the level's preview and its clip, hides the grid
		// and back button, and sets one flag for start_func.
		print("Level: Story 1 (1)");
		lvl.SetActive(false);
		back.SetActive(false);
		m1.SetActive(true);
		ms1.SetActive(true);
		close.SetActive(true);
		start.SetActive(true);
		
		// Marks stage 1 as chosen for start_func; the flag stays set until the preview is closed.
		l1=true;
	}
	
	public void button2()
	{
		print("Level: Story 1 (2)");
		lvl.SetActive(false);
		back.SetActive(false);
		m2.SetActive(true);
		ms2.SetActive(true);
		close.SetActive(true);
		start.SetActive(true);
		
		l2=true;
	}
		
	public void button3()
	{
		print("Level: Story 1 (3)");
		lvl.SetActive(false);
		back.SetActive(false);
		m3.SetActive(true);	
		ms3.SetActive(true);
		close.SetActive(true);
		start.SetActive(true);
		
		l3=true;
	}
		
	public void button4()
	{
		print("Level: Story 1 (4)");
		lvl.SetActive(false);
		back.SetActive(false);
		m4.SetActive(true);		
		ms4.SetActive(true);
		close.SetActive(true);
		start.SetActive(true);
		
		l4=true;
	}
	
	public void button5()
	{
		print("Level: Story 1 (5)");
		lvl.SetActive(false);
		back.SetActive(false);
		m5.SetActive(true);	
		ms5.SetActive(true);
		close.SetActive(true);
		start.SetActive(true);
		
		l5=true;
	}
	public void button6()
	{
		print("Level: Story 2 (1)");
		lvl.SetActive(false);
		back.SetActive(false);
		m6.SetActive(true);	
		ms6.SetActive(true);
		close.SetActive(true);
		start.SetActive(true);
		
		l6=true;
	}
	
	public void button7()
	{
		print("Level: Story 2 (2)");
		lvl.SetActive(false);
		back.SetActive(false);
		m7.SetActive(true);	
		ms7.SetActive(true);
		close.SetActive(true);
		start.SetActive(true);
		
		l7=true;
	}
	
	public void button8()
	{
		print("Level: Story 2 (3)");
		lvl.SetActive(false);
		back.SetActive(false);
		m8.SetActive(true);	
		ms8.SetActive(true);
		close.SetActive(true);
		start.SetActive(true);
		
		l8=true;
	}
	
	public void button9()
	{
		print("Level: Story 2 (4)");
		lvl.SetActive(false);
		back.SetActive(false);
		m9.SetActive(true);	
		ms9.SetActive(true);
		close.SetActive(true);
		start.SetActive(true);
		
		l9=true;
	}
	
	public void button10()
	{
		print("Level: Story 2 (5)");
		lvl.SetActive(false);
		back.SetActive(false);
		m10.SetActive(true);	
		ms10.SetActive(true);
		close.SetActive(true);
		start.SetActive(true);
		
		l10=true;
	}
	public void button11()
	{
		print("Level: Story 3 (1)");
		lvl.SetActive(false);
		back.SetActive(false);
		m11.SetActive(true);
		ms11.SetActive(true);	
		close.SetActive(true);
		start.SetActive(true);
		
		l11=true;
	}
	public void button12()
	{
		print("Level: Story 3 (2)");
		lvl.SetActive(false);
		back.SetActive(false);
		m12.SetActive(true);
		ms12.SetActive(true);	
		close.SetActive(true);
		start.SetActive(true);
		
		l12=true;
	}
	public void button13()
	{
		print("Level: Story 3 (3)");
		back.SetActive(false);
		lvl.SetActive(false);
		m13.SetActive(true);	
		ms13.SetActive(true);
		close.SetActive(true);
		start.SetActive(true);
		
		l13=true;
	}
	
	public void button14()
	{
		print("Level: Story 3 (4)");
		lvl.SetActive(false);
		back.SetActive(false);
		m14.SetActive(true);	
		ms14.SetActive(true);
		close.SetActive(true);
		start.SetActive(true);
		
		l14=true;
	}
	
	public void button15()
	{
		print("Level: Story 3 (5)");
		lvl.SetActive(false);
		back.SetActive(false);
		m15.SetActive(true);
		ms15.SetActive(true);	
		close.SetActive(true);
		start.SetActive(true);
		
		l15=true;
	}
	
	public void start_func()
	{		
		loading.SetActive(true);
		
		// Independent ifs rather than else-if: every set flag issues its own load request, unlike
		// the chain in Update.
		if(l1)
		{
			Application.LoadLevel("level1");
		}
		
		if(l2)
		{
			Application.LoadLevel("level2");
		}
		if(l3)
		{
			Application.LoadLevel("level3");
		}
		if(l4)
		{
			Application.LoadLevel("level4");
		}
		if(l5)
		{
			Application.LoadLevel("level5");
		}
		if(l6)
		{
			Application.LoadLevel("level6");
		}
		if(l7)
		{
			Application.LoadLevel("level7");
		}
		if(l8)
		{
			Application.LoadLevel("level8");
		}
		if(l9)
		{
			Application.LoadLevel("level9");
		}
		if(l10)
		{
			Application.LoadLevel("level10");
		}
		if(l11)
		{
			Application.LoadLevel("level11");
		}
		if(l12)
		{
			Application.LoadLevel("level12");
		}
		if(l13)
		{
			Application.LoadLevel("level13");
		}
		if(l14)
		{
			Application.LoadLevel("level14");
		}
		if(l15)
		{
			Application.LoadLevel("level15");
		}
		if(l16)
		{
			Application.LoadLevel("level16");
		}
	}
	
	/// <summary>
	/// Clears every preview, clip and l flag so the next selection starts from a blank panel.
	/// </summary>
	public void close_func()
	{
		l1=false;
		l2=false;
		l3=false;
		l4=false;
		l5=false;
		l6=false;
		l7=false;
		l8=false;
		l9=false;
		l10=false;
		l11=false;
		l12=false;
		l13=false;
		l14=false;
		l15=false;
		l16=false;
		
		m1.SetActive(false);
		m2.SetActive(false);
		m3.SetActive(false);
		m4.SetActive(false);
		m5.SetActive(false);
		m6.SetActive(false);
		m7.SetActive(false);
		m8.SetActive(false);
		m9.SetActive(false);
		m10.SetActive(false);
		m11.SetActive(false);
		m12.SetActive(false);
		m13.SetActive(false);
		m14.SetActive(false);
		m15.SetActive(false);
		m16.SetActive(false);
		
		ms1.SetActive(false);
		ms2.SetActive(false);
		ms3.SetActive(false);
		ms4.SetActive(false);
		ms5.SetActive(false);
		ms6.SetActive(false);
		ms7.SetActive(false);
		ms8.SetActive(false);
		ms9.SetActive(false);
		ms10.SetActive(false);
		ms11.SetActive(false);
		ms12.SetActive(false);
		ms13.SetActive(false);
		ms14.SetActive(false);
		ms15.SetActive(false);
		
		// Restoring lvl and back returns the menu to the grid, where the raycast or the button
		// methods can pick a new level.
		start.SetActive(false);
		close.SetActive(false);
		lvl.SetActive(true);
		
		back.SetActive(true);
	}
	
	public void Back_btn()
	{
		// Loads the scene whose build index is one below the current one, for example index 1 when
		// the menu is at index 2.
		Application.LoadLevel(Application.loadedLevel - 1);
	}
	
	
}
