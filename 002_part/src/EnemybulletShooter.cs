/*
 * Fires a bullet on the Return key at most once per half second. It spawns the bullet at spawner
 * and sends it along this object's forward at speed 100.
 */
using UnityEngine;

public class EnemybulletShooter : MonoBehaviour
{
    public Transform spawner;
    public Transform bullet;
    private float timetofire;
    // Use this for initialization
   
    void Start()
    {
        timetofire = Time.time;
    }
    
    // Update is called once per frame
    void Update()
    {
        // Start sets timetofire to the start time, so no shot can fire in the first 0.5 seconds.
        if ((Input.GetKeyDown("return")) && (timetofire + 0.5f < Time.time))
        {
            GameObject bulletshoot = (GameObject)Instantiate(bullet.gameObject, spawner.transform.position, spawner.transform.rotation);


            bulletshoot.GetComponent<Rigidbody>().velocity = (transform.forward)*100;
            timetofire = Time.time;
        }
    }
}
