/*
 * Static strings hold the app's identifiers, names and links, which AdNetwork reads.
 * LoadAdNetworks only logs: it checks the ad_flag preference, which UserPrefs writes as 0 on first
 * access. It logs only when that flag is not 2 and the app is running on Android.
 */
using UnityEngine;

public class AdNetworkID_Android : MonoBehaviour
{
    public static string AD_MOB_ID = "YOUR_ADMOB_BANNER_UNIT_ID";
    public static string AD_MOB_INTERSTITIAL_ID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	public static string appId = "YOUR_ADMOB_APP_ID";

    //Leadbolt
    public static string LEADBOLT_ALERT_ID = string.Empty;
    public static string LEADBOLT_APPWALL_ID = string.Empty;
     public static string LEADBOLT_INTERSTITIAL_ID = string.Empty;
    public static string LEADBOLT_FIREWORKS_APIKEY = string.Empty;
    

   
    //HeyZaP
    public static string HEYZAP_PUBLISHER_ID = "YOUR_HEYZAP_PUBLISHER_ID";
    
    //Startapp 
    public static string STARTAPP_DEV_ID = string.Empty;
    public static string STARTAPP_APP_ID = string.Empty;

    public static string PACKAGE_NAME="com.example.stickman.prison.escape.story";
	public static string APP_NAME="Stickman Prison Escape Story";
	//Flurry
	public static string FLURRY_ID = string.Empty;
    //inApp
    public static string INAPP_ID = string.Empty;
	//Moreapps
	public static string MORE_APPS_URL="https://play.google.com/store/apps/developer?id=Example+Game+Maker";
	/// <summary>
	/// Passed as the version argument to the Java email call in AdNetwork.SendFeedbackMail.
	/// </summary>
	public static string EMAIL_VERSION="1 , 1.0";
	public static string EMAIL_SUBJECT="Issues with" + APP_NAME;
	public static string EMAIL_ID = "feedback@studio.example";
	
    public static void LoadAdNetworks ()
    {
		// GetInt returns 0 for a missing key, so an unset flag counts as not 2 and passes this
		// check.
		if (PlayerPrefs.GetInt ("ad_flag") != 2) {
            if (Application.platform == RuntimePlatform.Android) {
               
				Debug.Log ("Adnetworks Initialized ");
               
            }
        }
    }
}
