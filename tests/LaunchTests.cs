using UnityEngine;
using Xunit;

public class LaunchTests : World
{
    [Fact]
    public void LaunchFlags()
    {
        PlayerPrefs.SetInt("ad_flag", 2);
        UserPrefs first = UserPrefs.sharedInstance();
        Assert.Same(first, UserPrefs.sharedInstance());
        PlayerPrefs.SetInt("ad_flag", 2);
        UserPrefs.sharedInstance();
        Assert.Equal(2, PlayerPrefs.GetInt("ad_flag"));
    }
}
