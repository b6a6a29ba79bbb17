using UnityEngine;

public class attacking10 : AttackingEnemy {

	// heroattack sets no flag for this enemy, so it fights whenever the player is within reach.
	protected override bool IsHit {
		get { return true; }
	}
}
