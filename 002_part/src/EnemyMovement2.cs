/*
 * Walks this object toward the Player-tagged object at one unit per second, but only while its
 * distance is between minRange and maxRange inclusive.
 */
using UnityEngine;

public class EnemyMovement2 : MonoBehaviour
{
    private Transform target;
    public int maxRange;
    public int minRange;
    private Transform myTransform;
    // Use this for initialization
    void Awake()
    {
        myTransform = transform;
    }
    void Start()
    {
        target = GameObject.FindWithTag("Player").transform;

    }

    // Update is called once per frame
    void Update()
    {
        float distance = Vector3.Distance(myTransform.position, target.position);
        if (distance <= maxRange && distance >= minRange)
        {
            Debug.Log("enemies close");
            transform.LookAt(target);
            // After LookAt, Translate's default local space makes forward point at the target.
            transform.Translate(Vector3.forward * Time.deltaTime);
        }

    }
}
