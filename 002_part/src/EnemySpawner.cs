/*
 * Adds nothing, so it spawns exactly as EnemySpawnerBase does.
 */
using UnityEngine;

public class EnemySpawner : EnemySpawnerBase {
}
