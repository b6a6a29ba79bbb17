using UnityEngine;

/// <summary>
/// Moves its character toward the player, facing it, and stops within stopDistance.
/// </summary>
public class CharterScript : MonoBehaviour {

	public float speed = 3;
	public float stopDistance = 1;

	CharacterController controller;

	void Start () {
		controller = GetComponent<CharacterController>();
	}

	void Update () {
		GameObject hero = GameObject.FindWithTag("Player");
		// Nothing is tagged Player while the hero is hidden or dead.
		if (!hero)
			return;
		Vector3 player = hero.transform.position;
		// Held at own height so it turns only around y.
		Vector3 target = new Vector3(player.x, transform.position.y, player.z);
		transform.LookAt(target);
		if (Vector3.Distance(transform.position, target) > stopDistance) {
			Vector3 step = transform.forward * speed * Time.deltaTime;
			if (controller)
				controller.Move(step);
			else
				transform.position += step;
		}
	}
}
