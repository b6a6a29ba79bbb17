using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps an icon under this transform for each MapMarker, placed by its offset from the player
/// and shown only while the marker is active.
/// </summary>
public class MapCanvasController : MonoBehaviour {

	public GameObject icon;
	public float scale = 1;

	Dictionary<MapMarker, GameObject> icons = new Dictionary<MapMarker, GameObject>();

	void Update () {
		GameObject hero = GameObject.FindWithTag("Player");
		// Nothing is tagged Player while the hero is hidden or dead.
		if (!hero)
			return;
		Vector3 player = hero.transform.position;
		Dictionary<MapMarker, GameObject> found = new Dictionary<MapMarker, GameObject>();
		foreach (MapMarker marker in MapMarker.markers) {
			GameObject copy;
			if (icons.TryGetValue(marker, out copy)) {
				icons.Remove(marker);
			}
			else {
				copy = Instantiate(icon) as GameObject;
				copy.transform.SetParent(transform, false);
			}
			copy.SetActive(marker.isActive && marker.gameObject.activeInHierarchy);
			copy.transform.localPosition = new Vector3(marker.transform.position.x - player.x, marker.transform.position.z - player.z, 0) * scale;
			found.Add(marker, copy);
		}
		// What is left belongs to markers that were destroyed.
		foreach (GameObject copy in icons.Values)
			Destroy(copy);
		icons = found;
	}
}
