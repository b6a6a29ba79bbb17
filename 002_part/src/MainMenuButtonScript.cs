/*
 * Start sets time to normal speed and initializes two ad SDKs. It requests a banner and an
 * interstitial, then fetches and at once shows a second interstitial. On Android it also creates
 * the native exit dialog. Update handles Escape, which shows an interstitial and the exit dialog.
 * It also raycasts left clicks through this object's camera. A clicked button turns gray, returns
 * to white after 0.2 s, and then plays, opens more apps, or sends feedback mail.
 */
using UnityEngine;
using System.Collections;



public class MainMenuButtonScript : MonoBehaviour {

    RaycastHit hit;
    public GameObject playButton;
    public GameObject moreButton;
    public GameObject exitButton;
    AndroidJavaClass exitClass;
    AndroidJavaObject exitClassObject;
    Camera cam;
    void Awake()
    {

    }
    void Start()
    {
        // Taken from this same object, so the script must sit on a camera.
        cam = transform.GetComponent<Camera>();
        Time.timeScale = 1;
        GoogleMobileAds.Api.MobileAds.Initialize(AdNetworkID_Android.appId);

        GoogleMobileAdsDemoScript.RequestBanner();
        GoogleMobileAdsDemoScript.RequestInterstitial();

        HeyzapAds.start(AdNetworkID_Android.HEYZAP_PUBLISHER_ID, HeyzapAds.FLAG_NO_OPTIONS);
        HZInterstitialAd.fetch("default");
        HZInterstitialAd.show("default");

        if (Application.platform == RuntimePlatform.Android)
        {
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
            exitClassObject.Call("CreateExitDialog");
        }
    }
    void Update()
    {
         if ((Input.GetKeyUp(KeyCode.Escape))&&Application.platform == RuntimePlatform.Android) 
        {
             GoogleMobileAdsDemoScript.ShowInterstitial();
            exitClassObject.Call("ShowExitDialog");
        }
        Ray ray = cam.ScreenPointToRay(Input.mousePosition);

        if(Input.GetMouseButtonDown(0)) 
        {
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject == playButton)
                {
                    playButton.GetComponent<SpriteRenderer>().color = Color.gray;
                    StartCoroutine(ChangeButtonState(playButton));
                    // Both coroutines run side by side: the tint resets at 0.2 s, before the scene
                    // load at 0.5 s.
                    StartCoroutine(PlayDelay());
                }

                if (hit.collider.gameObject == moreButton)
                {
                    moreButton.GetComponent<SpriteRenderer>().color = Color.gray;
                    StartCoroutine(ChangeButtonState(moreButton));
                    AdNetwork.moreAppsLink();
                }
                if (hit.collider.gameObject == exitButton)
                {
                    exitButton.GetComponent<SpriteRenderer>().color = Color.gray;
                    StartCoroutine(ChangeButtonState(exitButton));
                    AdNetwork.SendFeedbackMail();
                }

            }
        }      
    }

    IEnumerator PlayDelay()
    {
        yield return new WaitForSeconds(0.5f);
        // Skips one build index ahead. For example, menu scene 0 loads scene 2.
        Application.LoadLevel(Application.loadedLevel+2);

    }

    IEnumerator ChangeButtonState(GameObject button)
    {
        yield return new WaitForSeconds(0.2f);
        button.GetComponent<SpriteRenderer>().color = Color.white;
    }

}
