using UnityEngine;

public class attacking10 : AttackingEnemy {

	// heroattack sets no flag for this enemy, but counts the hero's hits on it.
	protected override bool IsHit {
		get { return heroattack.eneCounter10 > 0 && !heroattack.enemykilled10; }
	}
}
