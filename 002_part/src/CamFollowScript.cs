using UnityEngine;

public class CamFollowScript : MonoBehaviour {
	public GameObject target;
	// Use this for initialization
	void Start () {

		// Loops forever along the iTween path named camFollow, 200 seconds per lap.
		iTween.MoveTo(gameObject,iTween.Hash("path", iTweenPath.GetPath("camFollow"), "time", 200, "looptype", iTween.LoopType.loop));
	}
	
	// Update is called once per frame
	void Update () {
		Quaternion rotation = Quaternion.LookRotation (target.transform.position - transform.position);
		transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * 2);
	}
}
