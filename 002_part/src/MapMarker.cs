using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A point shown on the map while isActive. MapCanvasController reads the live markers from
/// markers.
/// </summary>
public class MapMarker : MonoBehaviour {

	public static List<MapMarker> markers = new List<MapMarker>();

	public bool isActive;

	void Awake () {
		markers.Add(this);
	}

	void OnDestroy () {
		markers.Remove(this);
	}
}
