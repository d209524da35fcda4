using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void FirstLaunchSeedsSettingsOnce()
    {
        Menu();
        Assert.Equal(1000, Singleton.getPara());
        Assert.Equal(1, PlayerPrefs.GetFloat("muzik"));
        Assert.Contains("play soundMenu", Out.ToString());
    }
}
