using UnityEngine;

public class tyrerotate : MonoBehaviour {

	public float rotationsPerMinute;

	void Update () {
		// rpm * 6 is degrees per second, as in HelliRotor; wheels turn around x.
		transform.Rotate(6 * rotationsPerMinute * Time.deltaTime, 0, 0);
	}
}
