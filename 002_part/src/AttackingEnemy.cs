using UnityEngine;

/// <summary>
/// Fight logic shared by the attacking scripts. Once the enemy has been hit it faces the player
/// and, within reach, attacks and hurts the hero each frame; out of reach it runs while it chases, else idles.
/// Once heroattack has killed it, it fights no more.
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
		GameObject hero = GameObject.FindWithTag("Player");
		// Nothing is tagged Player while the hero is hidden or dead.
		if (!hero)
			return;
		Vector3 player = hero.transform.position;
		// The target is held at this enemy's own height so it turns only around y.
		Vector3 target = new Vector3(player.x, transform.position.y, player.z);
		transform.LookAt(target);
		if (Vector3.Distance(transform.position, target) <= reach) {
			GetComponent<Animation>().CrossFade("attack");
			GameObject.FindWithTag("MainCamera").GetComponent<herohealth>().lifecount += 1 * Time.deltaTime;
			Attacked();
		}
		else {
			CharterScript chase = GetComponent<CharterScript>();
			GetComponent<Animation>().CrossFade(chase && chase.enabled ? "run" : "idle");
		}
	}
}
