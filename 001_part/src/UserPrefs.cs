/*
 * Lazily creates one shared instance and, only on that first creation, writes 0 to ad_flag,
 * showChartboost and rateus and saves them.
 */
using UnityEngine;

public class UserPrefs
{
	private static UserPrefs _instance;

	public static UserPrefs sharedInstance ()
	{
		if (_instance == null) {
			_instance = new UserPrefs ();
			setPreferences ();
		}
		return _instance;
	}

	private static void setPreferences ()
	{
        PlayerPrefs.SetInt ("ad_flag", 0);
        PlayerPrefs.SetInt("showChartboost", 0);
        PlayerPrefs.SetInt("rateus", 0);
	
		
		PlayerPrefs.Save ();
	}
}
