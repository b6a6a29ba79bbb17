using UnityEngine;

public class EnemyDot : MonoBehaviour {
    public Transform enemyDot;
    public Vector3 vec;
	// Use this for initialization
	void Start () {
       
      
	}
    
	// Update is called once per frame
	void Update () {
        // Follows the tracked transform on x only. Its own y and z stay as they are.
        vec.x = enemyDot.position.x;
        transform.position = new Vector3(vec.x, transform.position.y, transform.position.z);
    }
}
