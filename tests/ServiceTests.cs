/*
 * Checks the best-score panel, the rewarded and full-screen ads, and Facebook login, share and
 * invite, each from a fresh first launch. Results are read from Game.Out lines, from coins and
 * from the message texts on screen.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using static Game;

public class ServiceTests
{
    [Fact]
    public void BestScoreShowsAfterAGameThatBeatIt()
    {
        Play.Start();
        // Three stops end the route game with 4000 points, more than the empty stored best.
        for (int i = 0; i < 3; i++) Do("durak", "wait 0.04");
        Do("btnAnaMenuDon");
        Assert.True(Shown("pnlEnYuksekSkor"));
        Assert.Equal("4000", Text("txtenYuksekPuan"));
    }

    [Fact]
    public void BestScoreIsKeptWhenNotBeaten()
    {
        Play.Start();
        // The stored best is raised to 5000 during play, so the 4000 total does not replace it.
        PlayerPrefs.SetFloat("enyuksek", 5000);
        for (int i = 0; i < 3; i++) Do("durak", "wait 0.04");
        Assert.Equal("4000 Pts", Text("txtToplamPuan"));
        Assert.Equal(5000, PlayerPrefs.GetFloat("enyuksek"));
    }

    [Fact]
    public void RewardedVideoPaysOnceLoadedAndFullScreenAdShows()
    {
        Menu();
        // The short wait lets the rewarded video load and its button appear; with a reward of 2.9,
        // each click adds 2 coins, 1000 → 1002 → 1004.
        Do("reward 2.9", "wait 0.02");
        Assert.True(Shown("btnOdulluReklam"));
        Assert.Contains("ad shows ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID", Out.ToString());
        Do("clickOdulluReklam");
        Assert.Equal(1002, Singleton.getPara());
        Assert.Equal("1002", Text("txtPara"));
        Assert.Contains("play soundPara", Out.ToString());
        // A second click pays only after another wait.
        Do("wait 0.02", "clickOdulluReklam");
        Assert.Equal(1004, Singleton.getPara());
    }

    [Fact]
    public void RewardedVideoOnASecondMenuVisitPaysOnce()
    {
        Menu();
        // A reward of 10 is claimed once on the first menu visit and once on the second: 1000 + 10
        // + 10 = 1020.
        Do("reward 10", "wait 0.1", "clickOdulluReklam", "aracSatinAl", "play", "btn_gorev1Baslat", "btnOyunDurdur", "btnAnaMenuDon");
        Do("wait 0.1", "clickOdulluReklam");
        Assert.Equal(1020, Singleton.getPara());
    }

    [Fact]
    public void RewardedVideoClickedBeforeLoadDoesNothing()
    {
        Menu();
        Assert.False(Shown("btnOdulluReklam"));
        // Clicked before any wait, the video has not loaded, so no coins are added and no REWARDED
        // line is printed.
        Do("reward 5", "clickOdulluReklam");
        Assert.Equal(1000, Singleton.getPara());
        Assert.DoesNotContain("REWARDED", Out.ToString());
    }

    [Fact]
    public void LoginShowsNameAndPicture()
    {
        Menu();
        Do("fb Ayse", "Login");
        Assert.True(Shown("panelFacebook"));
        Assert.False(Shown("loginBtn"));
        Assert.Equal("Ayse", Text("textName"));
        Assert.Equal("Ayse", Go("image").GetComponent<UnityEngine.UI.RawImage>().texture.name);
    }

    [Fact]
    public void CancelledLoginChangesNothing()
    {
        Menu();
        // fb with no name makes the login fail, so the panel stays hidden and the name stays
        // empty.
        Do("fb", "Login");
        Assert.False(Shown("panelFacebook"));
        Assert.True(Shown("loginBtn"));
        Assert.Equal("", Text("textName"));
    }

    [Fact]
    public void ShareAndInviteGoOutInTheLanguage()
    {
        Menu();
        Do("ayarlarPopupAc", "btn_DilENG", "fb Ali", "paylas");
        Assert.Contains("share Great Game Play Now!", Out.ToString());
        Assert.Equal("", Text("textMesaj"));
        // The invite goes out in English, and textMesaj shows the request result.
        Do("arkadaslaraTavsiyeEt");
        Assert.Contains(" | Great Bus Driving Game Play Now.", Out.ToString());
        Assert.Contains("\"request\"", Text("textMesaj"));
    }

    [Fact]
    public void FailedShareWritesTheError()
    {
        Menu();
        // With no account set, share writes an error and the invite reports a cancelled result.
        Do("paylas");
        Assert.Equal("Error Share", Text("textMesaj"));
        Do("arkadaslaraTavsiyeEt");
        Assert.Contains("cancelled", Text("textMesaj"));
    }
}
