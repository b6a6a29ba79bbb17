using UnityEngine;

/// <summary>
/// Fight logic shared by the attacking scripts. Once the enemy has been hit it faces the player
/// and, within reach, attacks and hurts the hero each frame; out of reach it idles.
/// </summary>
public abstract class AttackingEnemy : MonoBehaviour {

	public float reach = 1.5f;

	protected abstract bool IsHit { get; }

	// Called on every frame of contact.
	protected virtual void Attacked () {
	}

	protected void Update () {
		if (!IsHit)
			return;
		Vector3 player = GameObject.FindWithTag("Player").transform.position;
		// The target is held at this enemy's own height so it turns only around y.
		Vector3 target = new Vector3(player.x, transform.position.y, player.z);
		transform.LookAt(target);
		if (Vector3.Distance(transform.position, target) <= reach) {
			GetComponent<Animation>().CrossFade("attack");
			GameObject.FindWithTag("MainCamera").GetComponent<herohealth>().lifecount += 1 * Time.deltaTime;
			Attacked();
		}
		else {
			GetComponent<Animation>().CrossFade("idle");
		}
	}
}
