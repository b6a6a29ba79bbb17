using UnityEngine;
using System.Collections;

/// <summary>
/// Scene 22 ending, on the main camera: the climb-out played with the two dummies, as in WallRay.
/// CashItem shows the success dialog once isJumped is set.
/// </summary>
public class ClimbJump : MonoBehaviour {

	public static bool isJumped;

	public GameObject stickmandummy1;
	public GameObject stickmandummy2;

	// Sent up from the main camera by HeroController when the hero reaches DP.
	void Climbing () {
		stickmandummy1.SetActive(true);
		SendMessageUpwards("SetTar3");
		stickmandummy1.GetComponent<Animation>().CrossFade("climbing");
		StartCoroutine("Jumping");
	}

	IEnumerator Jumping () {
		yield return new WaitForSeconds(6);
		stickmandummy1.GetComponent<CharterScript1>().enabled = false;
		stickmandummy1.SetActive(false);
		stickmandummy2.SetActive(true);

		yield return new WaitForSeconds(0.5f);
		SendMessageUpwards("SetTar4");
		stickmandummy2.transform.position += new Vector3(0, 0.2f, 4f);
		stickmandummy2.GetComponent<Animation>().CrossFade("jump");
		yield return new WaitForSeconds(1f);
		stickmandummy2.AddComponent<Rigidbody>();
		yield return new WaitForSeconds(1.4f);
		Destroy(stickmandummy2.GetComponent<Rigidbody>());
		yield return new WaitForSeconds(0.5f);
		stickmandummy2.GetComponent<Animation>().CrossFade("dance");
		yield return new WaitForSeconds(3f);
		isJumped = true;
	}
}
