/*
 * Shows level items as the player progresses. Every frame it reads the current level index and the
 * static counters on heroattack. Once a level's enemy count is reached, it shows the hammer,
 * toggles the hammer buttons or enables the cellmate's attacking5. Start resets the shared enemy
 * counter so each scene counts from zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class HammerItem : MonoBehaviour {

    public GameObject hammer;
    public GameObject hammerbutton;
    public GameObject redspotlight;
    public GameObject hammeruse;
    public GameObject cash;
    public GameObject cellmate;
    void Start() {
        // This runs on every scene load. Without the reset, a count left from the previous level
        // could meet the checks below at once.
        heroattack.EnemyCount = 0;
    }

    void Update() {
        if (Application.loadedLevel == 8) {
            // Once the wall is broken the buttons stay hidden, even while the enemy check holds.
            if (heroattack.wallcounter == 1) {
                hammerbutton.SetActive(false);
                hammeruse.SetActive(false);
            }
            else if (heroattack.EnemyCount == 4) {
                hammerbutton.SetActive(true);
                hammeruse.SetActive(true);
            }
        }

        if (Application.loadedLevel == 10) {
            if (heroattack.EnemyCount == 4) {
                hammer.SetActive(true);
                redspotlight.SetActive(false);
                this.transform.GetComponent<KeyItem>().enabled = false;
            }
           
        }
        if (Application.loadedLevel == 11) {
            if (heroattack.EnemyCount == 6) {
                hammer.SetActive(true);
            }
            if(heroattack.eneCounter5==1){
                cellmate.GetComponent<attacking5>().enabled=true;
            }

        }
        if (Application.loadedLevel == 13) {
            // Unlike the other levels, this is a threshold, so any count from 2 upward shows the
            // hammer.
            if (heroattack.EnemyCount >= 2) {
                hammer.SetActive(true);
            
            }
        }
        if (Application.loadedLevel == 15) {

            if (heroattack.EnemyCount == 7) {

                hammer.SetActive(true);
            }
        }
    }
}
