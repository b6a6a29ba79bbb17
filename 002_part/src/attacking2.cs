using UnityEngine;

public class attacking2 : AttackingEnemy {

	// Set by heroattack when the hero lands a hit on this enemy.
	public static bool firstattack;

	// The alarm PoliceMan1 and PoliceMan2 wait for, raised when this fight starts.
	public static bool cellmate;

	// Statics outlive scene loads.
	void Awake () {
		firstattack = false;
		cellmate = false;
	}

	protected override bool IsHit {
		get { return firstattack && !heroattack.enemykilled2; }
	}

	protected override void Attacked () {
		cellmate = true;
	}
}
