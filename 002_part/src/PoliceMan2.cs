/*
 * Works like PoliceMan1 without the light: once attacking2.cellmate is true, it stops walk2,
 * cross-fades to run, enables CharterScript and attacking3, then disables itself.
 */
using UnityEngine;

public class PoliceMan2 : MonoBehaviour {
	   public GameObject redlite;
   
 
 


	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		     if (attacking2.cellmate==true)


		{
		
			transform. GetComponent<CharterScript1>().enabled=false ;	
			transform.GetComponent<Animation>().Stop("walk2");
			transform.GetComponent<Animation>().CrossFade("run");	
			transform.GetComponent<CharterScript>().enabled=true;	
			
			transform.GetComponent<attacking3>().enabled=true;	
			
            transform.GetComponent<PoliceMan2>().enabled=false;	
		
      
		}
	}
}
