/*
 * Counts accumulated hits in lifecount and, each frame, gives the seven life indicators
 * theNewMaterial as it passes thresholds of 5, 10, 17, 25, 32, 38 and 50. Nothing in this class
 * raises lifecount. At 50, Update hides the controls and starts lvlfailed, which hides the pause
 * button, waits, opens the failed dialog through GameDialogs and stops time. lifeEnd is static, so
 * every instance shares it.
 */
using UnityEngine;
using System.Collections;

public class herohealth : MonoBehaviour {

/// <summary>
/// Compared with &gt;= in each block, so a value of 12 changes life1 and life2.
/// </summary>
public float lifecount;
public UnityEngine.Material theNewMaterial;
public GameObject life1;
public GameObject life2;
public GameObject life3;
public GameObject life4;
public GameObject life5;
public GameObject life6;
public GameObject life7;
/// <summary>
/// Static fields outlive scene loads, so Start resets it to let a reloaded level fail again.
/// </summary>
public static bool lifeEnd=false; 

public GameObject bloodparticles;

public GameObject bloodclone;

public GameObject superman;


public GameObject buttons, pausebtn, MainCamera, joystick;

public TextMesh killmessage;


	// Use this for initialization
	void Start () {

	lifecount=0;

	lifeEnd=false;
	
	}
	
	// Update is called once per frame
	void Update () {


		// These blocks are not else-if. At lifecount 20 the 5, 10 and 17 blocks all run, so life1
		// is reassigned three times per frame and only life1 to life3 change.
		if(lifecount>=5){

	life1.gameObject.GetComponent<Renderer>().material=theNewMaterial;

}


      if(lifecount>=10){

	life1.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	life2.gameObject.GetComponent<Renderer>().material=theNewMaterial;
}
	
	if(lifecount>=17){

	life1.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	life2.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	life3.gameObject.GetComponent<Renderer>().material=theNewMaterial;
}

	if(lifecount>=25){

	life1.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	life2.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	life3.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	life4.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	
}
	
	if(lifecount>=32){

	life1.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	life2.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	life3.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	life4.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	life5.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	
}

if(lifecount>=38){

	life1.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	life2.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	life3.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	life4.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	life5.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	life6.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	
}

	// Once lifecount reaches 50 this block runs once, as lifeEnd is then set, so a single
	// lvlfailed coroutine starts.
	if(lifecount>=50 && !lifeEnd){
	lifeEnd = true;

	
	this.buttons.SetActive(false);
	
	joystick.SetActive(false);

	life1.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	life2.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	life3.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	life4.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	life5.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	life6.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	life7.gameObject.GetComponent<Renderer>().material=theNewMaterial;
	
	
	// The coroutine shows the failed dialog after its 3-second wait, which is scaled time.
	StartCoroutine( lvlfailed() );
	

}

}



		 IEnumerator lvlfailed() {
		// Buttons and joystick were already hidden in Update. After this short wait they are
		// hidden again, along with the pause button.
		yield return new WaitForSeconds(.01f);
		this.buttons.SetActive(false);
		
		joystick.SetActive(false);
		
		pausebtn.SetActive(false);
		
		yield return new WaitForSeconds(3f);
		
		// Expects a GameDialogs component on this same GameObject.
		transform.gameObject.GetComponent<GameDialogs>().Dia_Failed();
		
		// Set after the dialog opens. Scaled waits started afterwards won't elapse until timeScale
		// is above zero again.
		Time.timeScale=0;
		
       }





}
