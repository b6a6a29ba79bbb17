/*
 * Ends levels by watching static flags and counters kept by other scripts. By loaded scene index,
 * it reveals a cash object once enough enemies are killed, or starts a delayed success dialog once
 * an unlock or jump is flagged. Start clears ClimbJump.isJumped and heroattack.EnemyCount so
 * earlier scenes' values don't count.
 */
using UnityEngine;
using System.Collections;

public class CashItem : MonoBehaviour {
	public GameObject cash;
	public GameObject dummylock;

	// Use this for initialization
	void Start () {
		ClimbJump.isJumped = false;
		heroattack.EnemyCount = 0;

	}
	
	// Update is called once per frame
	void Update () {

		if (Application.loadedLevel == 4 && heroattack.EnemyCount == 3) {
			cash.SetActive(true);
		}
		if (Application.loadedLevel == 8 && heroattack.EnemyCount == 4) {
			cash.SetActive(true);
		}
		if (Application.loadedLevel == 10 && heroattack.EnemyCount == 5) {
			cash.SetActive(true);
		}
		// Each completion starts once: the script switches itself off, and its coroutine runs on.
		if (Application.loadedLevel == 15 && heroattack.unlock == 1) {
			StartCoroutine("lvlcomp");
			enabled = false;
		}
		if (Application.loadedLevel == 16 && heroattack.unlock == 1) {
			dummylock.transform.GetChild(1).Rotate(0,-10,0);
			StartCoroutine("lvlcomp2");
			enabled = false;
		}
		if (Application.loadedLevel == 22 && ClimbJump.isJumped == true) {
			StartCoroutine ("lvlcomp2");
			enabled = false;
		}
	}
	IEnumerator lvlcomp()
	{
		yield return new WaitForSeconds (1.5f);
		transform.GetComponent<GameDialogs>().Dia_Success();
	}
	IEnumerator lvlcomp2()
	{
		yield return new WaitForSeconds (2.5f);
		transform.GetComponent<GameDialogs>().Dia_Success();
		// The game is frozen only after the dialog appears, because the 2.5 second wait above runs
		// on scaled time.
		Time.timeScale = 0;
	}
}
