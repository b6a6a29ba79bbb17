/*
 * Waits for the static attacking2.cellmate to become true. It then swaps this character from
 * CharterScript1 walking to a running CharterScript with attacking enabled and shows redlite.
 * Finally it disables itself, so the switch happens once.
 */
using UnityEngine;

public class PoliceMan1 : MonoBehaviour {
	   public GameObject redlite;
   
        
	// Use this for initialization
 


	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (attacking2.cellmate==true)
        {
		
	
			transform. GetComponent<CharterScript1>().enabled=false ;	
			transform.GetComponent<Animation>().Stop("walk2");
			transform.GetComponent<Animation>().CrossFade("run");			
			redlite.SetActive(true);
			
		transform.GetComponent<CharterScript>().enabled=true;	
			transform.GetComponent<attacking>().enabled=true;	
			
            transform.GetComponent<PoliceMan1>().enabled=false;	
		
      
		
	}
	}
}
