using UnityEngine;

/// <summary>
/// Makes a copy of enemy every interval seconds, at the spawn points in turn, up to maxEnemies.
/// </summary>
public abstract class EnemySpawnerBase : MonoBehaviour {

	public GameObject enemy;
	public Transform[] spawnPoints;
	public float interval = 5;
	public int maxEnemies = 10;

	float timer;
	int spawned;

	protected void Update () {
		if (spawned >= maxEnemies)
			return;
		timer += Time.deltaTime;
		if (timer >= interval) {
			timer = 0;
			Transform point = spawnPoints[spawned % spawnPoints.Length];
			GameObject copy = Instantiate(enemy, point.position, point.rotation) as GameObject;
			copy.SetActive(true);
			spawned++;
		}
	}
}
