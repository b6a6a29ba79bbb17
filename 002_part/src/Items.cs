/*
 * Polls static counters on heroattack every frame and, depending on the build index of the loaded
 * scene, shows or hides the assigned scene objects once a threshold is reached. For example, in
 * scene 6 the spotlight goes off at an enemy count of 2, and the key and cashbox appear at 3.
 * Checks use exact equality, but only the scene 8 hammer is ever hidden again here, so the other
 * items stay shown after the count moves past its threshold.
 */
using UnityEngine;

public class Items : MonoBehaviour {

	public GameObject rod;
	public GameObject redspotlight;
	public GameObject cashbox;
	public GameObject key;
	public GameObject hammerbtn;
	public GameObject hammeruse;
	public GameObject keybtn;
	public GameObject keyuse;
	public GameObject rod2;
	public GameObject key2;

	// Use this for initialization
	void Start () {
		heroattack.EnemyCount = 0;	//set enemy count to prevent auto item appearance in reloading scene
	}
	// Update is called once per frame
	void Update () {
		if(Application.loadedLevel == 3 && heroattack.EnemyCount == 2)
		{
			rod.SetActive(true);
			redspotlight.SetActive(false);
		}
		if(Application.loadedLevel == 4 && heroattack.EnemyCount == 3)
		{
			cashbox.SetActive(true);
		}
		if(Application.loadedLevel == 5 && heroattack.EnemyCount == 3)
		{
			rod.SetActive(true);
			cashbox.SetActive(true);
		}
		if(Application.loadedLevel == 6){
			if(heroattack.EnemyCount == 2)
			{
				redspotlight.SetActive(false);
			}
			if(heroattack.EnemyCount == 3)
			{
				key.SetActive(true);
				cashbox.SetActive(true);
			}
		}
		if(Application.loadedLevel == 7){
			if(heroattack.EnemyCount == 2)
			{
				rod.SetActive(true);
			}
			if(heroattack.EnemyCount == 5)
			{
				key.SetActive(true);
				cashbox.SetActive(true);
			}
		}
		if(Application.loadedLevel == 8){
			// The wall counter is checked first, so while it equals 1 the hammer stays hidden even
			// when the enemy count is 4.
			if(heroattack.wallcounter == 1)
			{
				hammerbtn.SetActive(false);
				hammeruse.SetActive(false);
			}
			else if(heroattack.EnemyCount == 4)
			{
				hammerbtn.SetActive(true);
				hammeruse.SetActive(true);
				cashbox.SetActive(true);
			}
		}
		if(Application.loadedLevel == 9){
			if(heroattack.EnemyCount == 2)
			{
				key.SetActive(true);
			}
			if(heroattack.EnemyCount == 3)
			{
				rod2.SetActive(true);
			}
			if(heroattack.EnemyCount == 5)
			{
				key2.SetActive(true);
			}
		}
		
	}
}
