using UnityEngine;

/// <summary>
/// Walks its object along the waypoints in order, facing each, and loops back to the first.
/// </summary>
public class CharterScript1 : MonoBehaviour {

	public Transform[] waypoints;
	public float speed = 2;

	int current;

	void Update () {
		Vector3 target = waypoints[current].position;
		transform.LookAt(new Vector3(target.x, transform.position.y, target.z));
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		if (Vector3.Distance(transform.position, target) < 0.01f)
			current = (current + 1) % waypoints.Length;
	}
}
