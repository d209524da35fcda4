/*
 * Checks the menu scene: first-launch defaults, browsing and unlocking buses, settings and
 * language switches, popups, outgoing links and the mode buttons that load the game scene. Each
 * test starts from Game.Menu, which clears PlayerPrefs. Results are read back from PlayerPrefs and
 * from the labels and sprites the menu draws. Toggle buttons show their state through a sprite
 * named "acik" or "kapali".
 */
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void FirstLaunchSeedsSettingsOnce()
    {
        Menu();
        Assert.Equal(1000, Singleton.getPara());
        // These defaults are written only on a first launch; the reload below keeps the bought
        // state.
        Assert.Equal(new float[] { 1, 1, 0, 1, 0 }, new[] { "muzik", "ses", "dil", "aracKontrol", "trafik" }.Select(PlayerPrefs.GetFloat));
        Assert.Contains("play soundMenu", Out.ToString());
        Do("ayarlarPopupAc");
        Assert.Equal(new[] { "acik", "acik", "acik", "acik", "kapali", "kapali", "kapali" },
            new[] { "btnSesAcKapat", "btnMuzikAcKapat", "btnDilTR", "btnAracKontrol1", "btnAracKontrol2", "btnDilENG", "btnTrafikYogunluk" }.Select(Sprite));
        Assert.False(Shown("pnlEnYuksekSkor"));

        // The second bus costs 750, so 1000 − 750 = 250 must survive the menu reload rather than
        // reset to 1000.
        Do("btnSonraki", "aracSatinAl");
        SceneManager.LoadScene("menu");
        Engine.Step();
        Assert.Equal("250", Text("txtPara"));
    }

    [Fact]
    public void BrowsingShowsEachBusWithItsStatsAndBuyPanel()
    {
        Menu();
        Assert.False(Shown("btnOnceki"));
        Do("btnSonraki");
        var bus = Play.Bus;
        Assert.Equal("otobus2", bus.name);
        // Only one vehicle stands in the menu at a time: cars and buses together number one.
        Assert.Single(Play.Cars.Concat(GameObject.FindGameObjectsWithTag("otobus")));
        Assert.Equal(Go("spawnLoc").transform.position, bus.transform.position);
        Assert.Equal(0.7071, bus.transform.forward.x, 3);
        Assert.Equal(new[] { "seviye3", "seviye4", "seviye4" }, new[] { "statsHiz", "statsManevra", "statsYolcu" }.Select(Sprite));
        // The index of the browsed bus is saved to PlayerPrefs as soon as the bus is shown.
        Assert.Equal(1, PlayerPrefs.GetInt("aracIndex"));
        Assert.Equal("750", Text("TextAracUcret"));
        // The start button stays hidden until the shown bus is owned.
        Assert.False(Shown("btnBaslat"));
        Assert.True(Shown("btnOnceki"));

        // The third bus is unlocked by sharing and the fourth by a like; the fourth is the last,
        // so btnSonraki is hidden there.
        Do("btnSonraki");
        Assert.True(Shown("btnPaylasAracSatinAl"));
        Assert.False(Shown("btnBegenAracSatinAl"));
        Do("btnSonraki");
        Assert.True(Shown("btnBegenAracSatinAl"));
        Assert.False(Shown("btnSonraki"));
        // Three presses of btnOnceki walk back from index 3 to 0.
        Do("btnOnceki", "btnOnceki", "btnOnceki");
        Assert.Equal("otobus1", Play.Bus.name);
        Assert.Equal(0, PlayerPrefs.GetInt("aracIndex"));
    }

    [Fact]
    public void BuyingTakesThePrice()
    {
        Menu();
        Do("btnSonraki", "aracSatinAl");
        Assert.Equal(250, Singleton.getPara());
        Assert.Equal("250", Text("txtPara"));
        Assert.Contains("play soundPara", Out.ToString());
        // Ownership is stored per bus as aracIndex plus the bus index, set to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("aracIndex1"));
        Assert.False(Shown("panelSatinAl"));
        Assert.True(Shown("btnBaslat"));
    }

    [Fact]
    public void TooFewCoinsBuyNothing()
    {
        Menu();
        // Two btnSonraki presses select the third bus, which 1000 coins cannot buy, so coins, the
        // ownership flag and the panel all stay as they were.
        Do("btnSonraki", "btnSonraki", "aracSatinAl");
        Assert.Equal("1000", Text("txtPara"));
        Assert.Equal(0, PlayerPrefs.GetInt("aracIndex2"));
        Assert.True(Shown("panelSatinAl"));
        Assert.DoesNotContain("soundPara", Out.ToString());
    }

    [Fact]
    public void StartCannotBePressedForABusNotOwned()
    {
        Menu();
        // Play.Start buys the first bus before play; without that, play is not shown and the
        // runner only prints a message, so none of these presses leaves the menu.
        Do("play", "btn_gorev1Baslat", "btnSonraki", "btnSonraki", "play");
        Assert.Equal("menu", Engine.scene);
        Assert.False(Shown("panel_oyunModu"));
        Assert.Contains("no such button is shown: play", Out.ToString());
    }

    [Fact]
    public void ShareUnlocksWithoutCoinsAndCancelUnlocksNothing()
    {
        Menu();
        // With no Facebook account the share unlocks nothing; once fb sets an account, it unlocks
        // the third bus and takes no coins.
        Do("btnSonraki", "btnSonraki", "paylasAracAl");
        Assert.Equal(0, PlayerPrefs.GetInt("aracIndex2"));
        Assert.True(Shown("panelSatinAl"));

        Do("fb Ali", "paylasAracAl");
        Assert.Equal(1, PlayerPrefs.GetInt("aracIndex2"));
        Assert.Equal(1000, Singleton.getPara());
        Assert.False(Shown("panelSatinAl"));
        Assert.True(Shown("btnBaslat"));
    }

    [Fact]
    public void LikeOpensTheAppOrThePageAndUnlocks()
    {
        Menu();
        // Without the Facebook app installed, the like opens the web page; once the app command
        // adds the package, the app's own page link is opened instead.
        Do("btnSonraki", "btnSonraki", "btnSonraki", "begenAracAc");
        Assert.Contains("open https://www.facebook.com/ExampleGamePage/", Out.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("aracIndex3"));

        Menu();
        Do("app com.facebook.katana", "btnSonraki", "btnSonraki", "btnSonraki", "begenAracAc");
        Assert.Contains("open fb://page/", Out.ToString());
    }

    [Fact]
    public void SettingsFlipTheirSwitchesAndKeys()
    {
        Menu();
        Do("ayarlarPopupAc");
        Assert.True(Shown("ayarlarPopup"));
        // Sound, music and traffic are toggles; aracKontrol3 selects the third control and
        // deselects the other two.
        Do("sesAcKapat", "muzikAcKapat", "trafikYogunlukAcKapat", "aracKontrol3");
        Assert.Equal(new float[] { 0, 0, 1, 3 }, new[] { "ses", "muzik", "trafik", "aracKontrol" }.Select(PlayerPrefs.GetFloat));
        Assert.Equal(new[] { "kapali", "kapali", "acik", "kapali", "kapali", "acik" },
            new[] { "btnSesAcKapat", "btnMuzikAcKapat", "btnTrafikYogunluk", "btnAracKontrol1", "btnAracKontrol2", "btnAracKontrol3" }.Select(Sprite));
        Assert.True(Find<menu_controller>().soundClick.mute);
        Assert.True(Find<menu_controller>().soundMenu.mute);

        // The output is cleared so the Contains check sees only what the second round of presses
        // prints.
        Out.GetStringBuilder().Clear();
        // Pressing music again turns it back on and restarts soundMenu, while a second
        // aracKontrol3 press keeps that control selected.
        Do("muzikAcKapat", "aracKontrol3");
        Assert.Contains("play soundMenu", Out.ToString());
        Assert.False(Find<menu_controller>().soundMenu.mute);
        Assert.Equal("acik", Sprite("btnAracKontrol3"));
        Do("ayarlarPopupKapat");
        Assert.False(Shown("ayarlarPopup"));
        // After the reload, soundClick is muted again from the saved ses value of 0.
        SceneManager.LoadScene("menu");
        Engine.Step();
        Assert.True(Find<menu_controller>().soundClick.mute);
    }

    [Fact]
    public void LanguageRelabelsActiveLabels()
    {
        Menu();
        Do("ayarlarPopupAc", "btn_DilENG");
        // English is stored as dil 1; the default, 0, is Turkish.
        Assert.Equal(1, PlayerPrefs.GetFloat("dil"));
        Assert.Equal("Play", Text("lblOyna"));
        // Labels change in place, and only the chosen language button shows "acik".
        Do("btn_DilRUS");
        Assert.Equal("Настройки", Text("lblAyarlar"));
        Assert.Equal(new[] { "kapali", "kapali", "acik" }, new[] { "btnDilTR", "btnDilENG", "btnDilRUS" }.Select(Sprite));
    }

    [Fact]
    public void PopupsAndLinks()
    {
        Menu();
        Do("iletisimPopupAc");
        Assert.True(Shown("iletisimPopup"));
        Do("iletisimPopupKapat", "aracSatinAl", "play");
        Assert.False(Shown("iletisimPopup"));
        Assert.True(Shown("panel_oyunModu"));
        Do("oyunModuPopupKapat", "biziDestekle");
        Assert.False(Shown("panel_oyunModu"));
        Assert.Contains("open market://details?id=", Out.ToString());
        Do("oyundanCik");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void StartingEachModeLoadsTheGameWithItsTimer()
    {
        foreach (var (button, mode, time) in new[] { ("btnGorev1Baslat", oyun_modu.guzergah, "06:59"),
            ("btnRastgeleBaslat", oyun_modu.rastgele, "11:59"), ("btnSerbestBaslat", oyun_modu.serbest, "19:59") })
        {
            Menu();
            Do("aracSatinAl", "play");
            // onClick is called directly instead of through Do, so the loading object can be
            // checked before Engine.Step loads the game scene.
            Go(button).GetComponent<UnityEngine.UI.Button>().onClick();
            Assert.True(Shown("loading"));
            Engine.Step();
            Assert.Equal("oyun", Engine.scene);
            Assert.Equal(oyun_durum.oyna, Singleton.getOyunDurum());
            Assert.Equal(mode, Singleton.getOyunModu());
            // Each mode starts with its own clock: 06:59, 11:59 or 19:59.
            Assert.Equal(time, Text("zamanText"));
        }
    }
}
