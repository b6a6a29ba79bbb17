/*
 * Reveals level items once enough enemies are down. Start zeroes the shared static
 * heroattack.EnemyCount, which WallRay also resets. Every frame Update compares that count with a
 * threshold chosen by the loaded scene's build index and activates the matching objects.
 */
using UnityEngine;

public class RodItem : MonoBehaviour
{
    public GameObject rod;
    public GameObject rodbutton;
    public GameObject redspotlight;
    public GameObject roduse;
    public GameObject cash;
    public GameObject rod2;
    public TextMesh msg;
    // Use this for initialization
    void Start()
    {
        heroattack.EnemyCount = 0;
    }
    // Update is called once per frame
    void Update()
    {
     
        // Thresholds by scene: 3 needs 2, 5 needs 3 (rod plus cash), 7 needs 2, 9 needs 3 (rod2),
        // 11 needs 3, 12 needs 2 (rod plus message), 13 needs at least 3. Every scene except 13
        // uses exact equality, so in scene 3 the rod is activated on frames where EnemyCount is
        // exactly 2.
        if (Application.loadedLevel ==3)
        {
            if (heroattack.EnemyCount == 2)
            {
                rod.SetActive(true);
                redspotlight.SetActive(false);
            }
        }
		if (Application.loadedLevel ==5)
		{
			if (heroattack.EnemyCount == 3)
			{
				rod.SetActive(true);
				cash.SetActive(true);
			}
		}
        
        if (Application.loadedLevel == 7)
        {
            if (heroattack.EnemyCount == 2)
            {
                rod.SetActive(true);
            }
        }
        if (Application.loadedLevel == 9)
        {
            if (heroattack.EnemyCount == 3)
            {
                rod2.SetActive(true);
            }
        }

		
		if (Application.loadedLevel == 11)
		{
			if (heroattack.EnemyCount == 3)
			{
				rod.SetActive(true);
			}
		}

          if (Application.loadedLevel == 12)
        {
            if (heroattack.EnemyCount == 2)
            {
                rod.SetActive(true);
                msg.gameObject.SetActive(true);
                // Rewritten every frame while the count matches, which leaves the same text in
                // place.
                msg.text = "Collect the Rod and go to Room # 199 for the Key";
            }
        }
        if (Application.loadedLevel == 13)
        {
            if (heroattack.EnemyCount >= 3)
            {
                rod.SetActive(true);             
            }
        }
    }
}
