using UnityEngine;

public class HelliRotor : MonoBehaviour {
	
	public float rotationsPerMinute;
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// One rotation is 360 degrees, so degrees per second equal rpm * 6 (60 rpm is 360 degrees
		// per second).
		transform.Rotate (new Vector3(0, 6 * rotationsPerMinute * Time.deltaTime,0));
	}
}
