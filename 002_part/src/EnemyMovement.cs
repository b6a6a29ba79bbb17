/*
 * Turns this object toward the Player-tagged object and moves it straight ahead without a
 * NavMeshAgent, in distance bands set by range, range2 and stop. Awake caches myTransform and
 * Start finds the target once.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
    private Transform target;
    private float stop;
    private float moveSpeed = 3.0f;
    private float rotationSpeed = 3.0f;
    private float range = 10f;
    private float range2 = 10f;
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
        // range and range2 are both 10, so this turn-only branch is reached only at exactly 10
        // units. Beyond 10 units nothing happens.
        if (distance <= range2 && distance >= range)
        {
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * Time.deltaTime);
        }
        else if (distance <= range && distance > stop)
        {
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * Time.deltaTime);
            // Slerp moves 3 × deltaTime of the remaining turn (about 0.05 at 60 fps) while the
            // object advances 3 units per second. stop has no initializer and starts at 0, so this
            // runs right up to contact.
            myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
        }
        else if (distance <= stop)
        {
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * Time.deltaTime);
        }

    }
}
