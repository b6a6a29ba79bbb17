using UnityEngine;

public class CamFollowScript : MonoBehaviour {
	public GameObject target;
	// Targets switched to by the messages sent up from the main camera.
	public GameObject hero;
	public GameObject climbdummy;
	public GameObject jumpdummy;
	public GameObject lcview;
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

	void SetTar () {
		target = hero;
	}

	void SetTar3 () {
		target = climbdummy;
	}

	void SetTar4 () {
		target = jumpdummy;
	}

	void Lc () {
		target = lcview;
	}
}
