/*
 * Checks what a fresh game launch does and the calls the ad helper sends out through Host. Each
 * test rebuilds the preferences singleton through reflection to act like a new process start. It
 * then checks the saved flag file, the log, the opened links or the recorded Android calls.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class LaunchTests : World
{
    /// <summary>
    /// Clears the private static singleton by reflection, so the next sharedInstance call builds a
    /// new object. Without this, a test would reuse the instance an earlier test created and the
    /// launch-time reset would not run.
    /// </summary>
    static UserPrefs NewProcessLaunch()
    {
        typeof(UserPrefs).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        return UserPrefs.sharedInstance();
    }

    [Fact]
    public void LaunchFlags()
    {
        // Every flag is set to 2 first, so the file lines reading 0 show the launch rewrote each
        // one.
        foreach (string key in new[] { "ad_flag", "showChartboost", "rateus" }) PlayerPrefs.SetInt(key, 2);
        UserPrefs first = NewProcessLaunch();
        Assert.Equal(new[] { "ad_flag\t0", "showChartboost\t0", "rateus\t0" }, File.ReadAllLines(Host.prefsPath));
        PlayerPrefs.SetInt("ad_flag", 2);
        // A later call must return the same object and must not reset the flag again, so the 2
        // written after launch survives.
        Assert.Same(first, UserPrefs.sharedInstance());
        Assert.Equal(2, PlayerPrefs.GetInt("ad_flag"));
    }

    [Fact]
    public void AdNetworks()
    {
        Host.SetPlatform(RuntimePlatform.Android);
        PlayerPrefs.SetInt("ad_flag", 2);
        // The launch writes ad_flag back to 0, so the 2 set just before it does not block the
        // initialisation checked below.
        NewProcessLaunch();
        AdNetwork.loadAdNetwork();
        Assert.Equal(new[] { "Adnetworks Initialized " }, Host.log);
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, 1, true)]
    [InlineData(RuntimePlatform.Android, 2, false)]
    [InlineData(RuntimePlatform.LinuxPlayer, 0, false)]
    public void AdNetworksInitialiseOnlyOnAndroidWhileAdFlagIsNot2(RuntimePlatform platform, int adFlag, bool initialised)
    {
        Host.SetPlatform(platform);
        PlayerPrefs.SetInt("ad_flag", adFlag);
        AdNetwork.loadAdNetwork();
        Assert.Equal(initialised, Host.log.Contains("Adnetworks Initialized "));
    }

    [Fact]
    public void StoreLinks()
    {
        new GameObject("ads").AddComponent<AdNetwork>().rateUsLink();
        AdNetwork.moreAppsLink();
        Assert.Equal(new[]
        {
            "https://play.google.com/store/apps/details?id=" + AdNetworkID_Android.PACKAGE_NAME + "&hl=en",
            AdNetworkID_Android.MORE_APPS_URL,
        }, Host.openedUrls);
    }

    [Fact]
    public void FeedbackMail()
    {
        AdNetwork.SendFeedbackMail();
        // The first recorded Android call is expected to be the instance lookup, so the send call
        // is read from index 1.
        Host.JavaCall send = Host.androidCalls[1];
        Assert.Equal("instance", Host.androidCalls[0].method);
        Assert.Equal(("com.oas.emailcompose.EmailActivity", "sendEmail"), (send.className, send.method));
        Assert.Equal(new object[] { AdNetwork.EMAIL_SUBJECT, AdNetworkID_Android.PACKAGE_NAME, AdNetworkID_Android.EMAIL_VERSION, AdNetwork.EMAIL_ID }, send.args);
    }
}
