/*
 * Tracks player health as a row of indicator objects and runs the mission-failed screen.
 * StillEnemy calls HealthReduce, which hides one indicator per hit. When none are left, it sets
 * the static game-over flags, shows the failed dialog and hides spnr. From then on Update turns
 * mouse clicks into raycasts against three button objects, which load scene 2, reload the current
 * scene or load scene 0.
 */
using UnityEngine;




public class PlayerHealthScript : MonoBehaviour

{



    /// <summary>
    /// Needs at least 10 entries. Each call to HealthReduce decrements healthLeft first and then
    /// hides that index, so hits hide entries 9, 8, … 0 in that order.
    /// </summary>
    public Transform[] playerhealth;



    float playerHealthCounter;

    GameObject[] Enemies;

    /// <summary>
    /// Static, so the value outlives a scene load; Start sets it back to false on every load.
    /// </summary>
    public static bool isGameOver;

    public static bool isGamecomplete;

    bool isFailedGame;

    bool isDestroy;

    int healthLeft = 10;

    public GameObject dia_missionFailed;

    public GameObject spnr;

    public Camera Cam;

    RaycastHit hit;

    public AudioClip buttonClick;

    public GameObject button_level;

    public GameObject button_rest;

    public GameObject button_main;

    bool adsCheck1;

    void Start() // Use this for initialization

    {   

        isGamecomplete = false;

        isGameOver = false;

        adsCheck1 = false;

        AudioListener.volume = 1;

    }



    void Update()

    {



        Enemies = GameObject.FindGameObjectsWithTag("Enemy");



        // The buttons respond only after the mission has failed.
        if (isFailedGame)
        {

            Ray ray = Cam.ScreenPointToRay(Input.mousePosition);

            if (Input.GetMouseButtonDown(0))

            {

                if (Physics.Raycast(ray, out hit))

                {

                    GetComponent<AudioSource>().PlayOneShot(buttonClick);



                    if (hit.collider.gameObject == button_level)

                    {

                        // Restores normal time before loading, because the time-up and pause flows
                        // in TimeController set timeScale to 0 and that setting persists across
                        // scene loads.
                        Time.timeScale = 1;

                        Application.LoadLevel(2);

                    }

                    if (hit.collider.gameObject == button_rest)

                    {

                        Time.timeScale = 1;

                        Application.LoadLevel(Application.loadedLevel);

                    }

                    if (hit.collider.gameObject == button_main)

                    {

                        Time.timeScale = 1;

                        Application.LoadLevel(0);

                    }



                }



            }



        }

    }



    public void HealthReduce()
    {
        // Keeps healthLeft at 0 or above. Hits that arrive after 0 hide nothing.
        if (healthLeft > 0)
        {
            healthLeft--;
            playerhealth[healthLeft].gameObject.SetActive(false);
        }
        // With the last piece gone the mission fails, once.
        if (healthLeft == 0 && !isFailedGame)
        {
            isGameOver = true;
            isFailedGame = true;
            dia_missionFailed.SetActive(true);
            spnr.SetActive(false);
        }
    }
}
