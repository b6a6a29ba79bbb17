using UnityEngine;

public class attacking8 : AttackingEnemy {

	// Set by heroattack when the hero lands a hit on this enemy.
	public static bool firstattack;

	// Statics outlive scene loads.
	void Awake () {
		firstattack = false;
	}

	protected override bool IsHit {
		get { return firstattack && !heroattack.enemykilled8; }
	}
}
