/*
 * Static helpers for the app's outbound actions: starting ad setup, composing a feedback email
 * through an Android Java plugin class, and opening Play Store pages; package name, version text
 * and links come from AdNetworkID_Android.
 */
using UnityEngine;

public class AdNetwork : MonoBehaviour
{
	
	public static string EMAIL_SUBJECT="Stickman Prison Escape Story";
	public static string EMAIL_ID = "feedback@studio.example";
	
	public static void loadAdNetwork ()
	{
		AdNetworkID_Android.LoadAdNetworks ();
		
	}
	public static void SendFeedbackMail()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
		// The mail uses this class's own subject and address, not the copies in
		// AdNetworkID_Android.
		AndroidJavaObject email_activator = jc.CallStatic<AndroidJavaObject>("instance");
		email_activator.Call ("sendEmail",EMAIL_SUBJECT,AdNetworkID_Android.PACKAGE_NAME,AdNetworkID_Android.EMAIL_VERSION,EMAIL_ID);
	}

	/// <summary>
	/// Not static, so it must be called on an AdNetwork instance.
	/// </summary>
	public void rateUsLink ()
	{
		string rateURL = "https://play.google.com/store/apps/details?id=" + AdNetworkID_Android.PACKAGE_NAME + "&hl=en";
		Application.OpenURL (rateURL);
		
	}

	
	public static void moreAppsLink ()
	{
		Application.OpenURL (AdNetworkID_Android.MORE_APPS_URL);
		
	}
}
