/*
 * Runs the same per-frame polling as Items for the key, cash, spotlight and second key, and adds
 * scenes 10, 11, 15 and 16. Their triggers are heroattack.unlock equal to 1, an enemy count of 5,
 * wallfall equal to 2 and an enemy count of 7.
 */
using UnityEngine;

public class KeyItem : MonoBehaviour {

	public GameObject key;
	public GameObject keybutton;
	public GameObject keyuse;
	public GameObject redspotlight;
	public GameObject cash;
	public GameObject key2;

	// Use this for initialization
	void Start () {
		heroattack.EnemyCount = 0;	//set enemy count to prevent auto item appearance in reloading scene
	}
	
	void Update () {
	
	if(Application.loadedLevel == 6 )
		{
			if(heroattack.EnemyCount == 2)
			{
				redspotlight.SetActive(false);
			}
			if(heroattack.EnemyCount == 3)
			{
				key.SetActive(true);
				cash.SetActive(true);
			}
		}

	if(Application.loadedLevel == 7 && heroattack.EnemyCount == 5)
		{
				key.SetActive(true);
				cash.SetActive(true);
		}

	if(Application.loadedLevel == 9)
	{
			if(heroattack.EnemyCount == 2)
			{
				key.SetActive(true);
			}
			if(heroattack.EnemyCount == 5)
			{
				key2.SetActive(true);
			}
	}
	// Unlike the other branches, this one turns the spotlight on rather than off.
	if(Application.loadedLevel == 10 && heroattack.unlock==1)
	{
		redspotlight.SetActive(true);
	}

	if(Application.loadedLevel == 11 && heroattack.EnemyCount == 5)
		{
			 	redspotlight.SetActive(false);
				key.SetActive(true);
		}
	if(Application.loadedLevel == 15 && heroattack.wallfall == 2)
		{
				key.SetActive(true);
		}
	if(Application.loadedLevel == 16 && heroattack.EnemyCount == 7)
		{
				key.SetActive(true);
		}

	}
}
