using UnityEngine;

public class DoorRotate : MonoBehaviour {
	public bool isdooropen ;
	// Use this for initialization
	void Start () {
		isdooropen = false;
	}
	
	// Update is called once per frame
	void Update () {
		// The flag makes the 80-degree swing happen once, on the first frame.
		if (isdooropen == false) 
		{
			isdooropen = true;
			transform.Rotate(0,-80,0);
		}
	}
}
