using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps a blip under radar for each object tagged Enemy, placed by its offset from the hero.
/// </summary>
public class RadarSystem : MonoBehaviour {

	public GameObject blip;
	public Transform radar;
	public float scale = 1;

	Dictionary<GameObject, GameObject> blips = new Dictionary<GameObject, GameObject>();

	void Update () {
		Dictionary<GameObject, GameObject> found = new Dictionary<GameObject, GameObject>();
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")) {
			GameObject b;
			if (blips.TryGetValue(enemy, out b)) {
				blips.Remove(enemy);
			}
			else {
				b = Instantiate(blip) as GameObject;
				b.transform.SetParent(radar, false);
				b.SetActive(true);
			}
			b.transform.localPosition = new Vector3(enemy.transform.position.x - transform.position.x, enemy.transform.position.z - transform.position.z, 0) * scale;
			found.Add(enemy, b);
		}
		// What is left belongs to enemies that are gone.
		foreach (GameObject b in blips.Values)
			Destroy(b);
		blips = found;
	}
}
