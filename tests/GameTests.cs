/*
 * Drives the game scene through the command runner in Game and Play: each test resets to a first
 * launch, buys the first bus, picks a mode, then steps simulated time with "wait", "drive" and
 * "durak" commands. Afterwards it reads scores and counts from Singleton, HUD texts, PlayerPrefs
 * and the printed output. Sounds are seen only as "play <name>" lines in Game.Out.
 */
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;
using static Game;

public class GameTests
{
    [Fact]
    public void GameStartsWithTheChosenBusAndControls()
    {
        Menu();
        // btnSonraki before aracSatinAl makes the second bus the one bought and driven;
        // aracKontrol2 is pressed in settings before play, so RCC_Settings receives it when the
        // game scene starts.
        Do("btnSonraki", "aracSatinAl", "ayarlarPopupAc", "aracKontrol2", "play", "btn_gorev1Baslat");
        Assert.Equal("otobus2", Play.Bus.name);
        Assert.Equal(Go("spawn").transform.position, Play.Bus.transform.position);
        Assert.Same(Play.Bus, Find<RCC_Camera>().playerCar);
        Assert.True(Find<RCC_Settings>().useAccelerometerForSteering);
        Assert.False(Find<RCC_Settings>().useSteeringWheelForSteering);
        var p = Singleton.getPuan();
        // Each of the four scores starts at 1000 on a fresh launch.
        Assert.Equal(new[] { 1000, 1000, 1000, 1000 }, new[] { p.surePuani, p.surusPuani, p.trafikPuani, p.yolcuPuani });
        Assert.Equal(new[] { "0", "0" }, new[] { Text("txtIndi"), Text("txtBindi") });
        Assert.Equal(0, Singleton.getYolcuSayisi());
    }

    [Fact]
    public void ControlSettingPicksWheelOrNeither()
    {
        Play.Start();
        // With no control pressed, the seeded aracKontrol value selects the steering wheel; the
        // second Play.Start resets to a first launch before pressing aracKontrol3.
        Assert.True(Find<RCC_Settings>().useSteeringWheelForSteering);
        Play.Start("btn_gorev1Baslat", "ayarlarPopupAc", "aracKontrol3");
        Assert.False(Find<RCC_Settings>().useSteeringWheelForSteering || Find<RCC_Settings>().useAccelerometerForSteering);
    }

    [Fact]
    public void RouteStopsBoardInOrderThenGameOver()
    {
        Play.Start();
        // Only one stop object exists at a time; the next appears once this one is served.
        Assert.Equal(new[] { "durak1" }, GameObject.FindGameObjectsWithTag("durak").Select(d => d.name));
        Do("durak", "wait 0.06");
        // Coins rise by 10 per boarding passenger: 1000 + 10 × 3 = 1030, the same rule the
        // random-mode test checks against yolcuSayisi.
        Assert.Equal(1030, Singleton.getPara());
        Assert.Equal(new[] { "3", "3", "0", "1030" }, new[] { "textYolcuSayisi", "txtBindi", "txtIndi", "txtPara" }.Select(Text));
        Assert.Equal(1, Singleton.yolcuMutlulukSeviyesi);
        // Carriage returns are stripped so the two sound lines match as adjacent lines whatever
        // newline Console writes.
        Assert.Contains("play yolcuAlmak\nplay para", Out.ToString().Replace("\r", ""));
        Assert.Equal(new[] { "durak2" }, GameObject.FindGameObjectsWithTag("durak").Select(d => d.name));

        Do("durak", "wait 0.04");
        Assert.InRange(Singleton.indiSayisi, 0, 4);
        // The 3 aboard plus this stop's riders come to 7, less whoever got off.
        Assert.Equal(7 - Singleton.indiSayisi, Singleton.getYolcuSayisi());
        Do("durak", "wait 0.04");
        // The third stop ends the route game at once, without waiting for the clock.
        Assert.Equal(oyun_durum.game_over, Singleton.getOyunDurum());
        Assert.Equal(new[] { "1000 Pts", "4000 Pts" }, new[] { "txtSurePuani", "txtToplamPuan" }.Select(Text));
        // The total becomes the best score because the cleared PlayerPrefs held none.
        Assert.Equal(4000, PlayerPrefs.GetFloat("enyuksek"));
    }

    [Fact]
    public void MovingBusBoardsNobody()
    {
        Play.Start();
        // The bus is still moving when the stop command comes, so nobody boards and the stop stays
        // shown.
        Do("drive 1 0 1", "durak", "wait 0.1");
        Assert.Equal(0, Singleton.getYolcuSayisi());
        Assert.True(Shown("durak1"));
    }

    [Fact]
    public void RandomModeServesTheReachedStopAndPicksEveryStop()
    {
        Play.Start("btn_rastgeleBaslat");
        var served = new System.Collections.Generic.HashSet<int>();
        // Thirty rounds give each of the three route stops a chance to be picked; every round
        // expects exactly one stop object.
        for (int i = 0; i < 30; i++)
        {
            Assert.Single(GameObject.FindGameObjectsWithTag("durak"));
            int stop = Singleton.aktifDurakIndex, coins = Singleton.getPara(), off = Singleton.indiSayisi;
            Do("durak", "wait 0.04");
            // A stop pays 10 coins per passenger listed for it in guzergah1, so a stop listing 3
            // adds 30.
            Assert.Equal(coins + 10 * Play.Stops[stop].yolcuSayisi, Singleton.getPara());
            // Stop index 0 lets nobody off, so indiSayisi must not change there.
            if (stop == 0) Assert.Equal(off, Singleton.indiSayisi);
            served.Add(stop);
        }
        Assert.Equal(3, served.Count);
        Assert.True(Singleton.indiSayisi > 0);
        Assert.Equal(530, Go("hud_mutluluk").transform.position.x);
        Assert.Equal(oyun_durum.oyna, Singleton.getOyunDurum());
    }

    [Fact]
    public void FreeModeEndsByTheTimerAlone()
    {
        Play.Start("btn_serbestBaslat");
        Assert.Empty(GameObject.FindGameObjectsWithTag("durak"));
        // The free-mode clock starts at 19:59, so after 1190 s it is still running and 20 s more
        // pass zero.
        Do("wait 1190");
        Assert.Equal(oyun_durum.oyna, Singleton.getOyunDurum());
        Do("wait 20");
        Assert.Equal(oyun_durum.game_over, Singleton.getOyunDurum());
    }

    [Fact]
    public void SpeedingAndHardBrakingArePenalised()
    {
        Play.Start("btn_gorev1Baslat", "ayarlarPopupAc", "btn_DilENG");
        // Speeding costs 100 driving and 25 traffic points, leaves passenger points alone and
        // drops happiness to -1.
        Do("drive 60 0 1", "wait 1");
        var p = Singleton.getPuan();
        Assert.Equal(new[] { 900, 975, 1000 }, new[] { p.surusPuani, p.trafikPuani, p.yolcuPuani });
        Assert.Equal(-1, Singleton.yolcuMutlulukSeviyesi);
        Assert.Equal("Over Speed Criminal", Text("TextCezaMesaj"));
        Do("drive 10 0.8 1", "wait 1.1");
        // A hard brake then costs 25 driving, 25 traffic and 100 passenger points; p is not
        // fetched again, so this relies on getPuan returning the live score object.
        Assert.Equal(new[] { 875, 950, 900 }, new[] { p.surusPuani, p.trafikPuani, p.yolcuPuani });
        Assert.Equal("Hard Brake Penalty", Text("TextCezaMesaj"));
        // No passengers boarded here, so there is no "play ciglik" line, unlike the next test.
        Assert.DoesNotContain("play ciglik", Out.ToString());
        Do("drive 0 0 0", "wait 1.1");
        Assert.False(Shown("panelCezaMesaj"));
    }

    [Fact]
    public void HardBrakingNeedsGearAndScreamsWithPassengers()
    {
        Play.Start();
        // With passengers aboard but a last drive value of 0, the same hard brake costs no
        // passenger points.
        Do("durak", "wait 0.04", "drive 10 0.9 0", "wait 1.1");
        Assert.Equal(1000, Singleton.getPuan().yolcuPuani);
        Do("drive 10 0.9 1", "wait 1.1");
        Assert.Equal(900, Singleton.getPuan().yolcuPuani);
        Assert.Contains("play ciglik", Out.ToString());
    }

    [Fact]
    public void HudShowsTimerNeedlesPassengersAndEndsAtZero()
    {
        Play.Start();
        Do("drive 300 0.5 0", "wait 5.1");
        // The route clock starts at 06:59, so a 5.1 s wait shows 06:54.
        Assert.Equal("06:54", Text("zamanText"));
        Assert.Equal(new[] { 290f, 295f, 470f }, new[] { "hiz_hud", "fren_hud", "hud_mutluluk" }.Select(n => Go(n).transform.position.x));
        Do("drive 0 0 0", "durak", "wait 0.1");
        Assert.Equal("3", Text("textYolcuSayisi"));
        Assert.True(Find<ses_kontrol>().ambiyans.isPlaying);
        // 420 s is seven minutes, enough to run the clock to 00:00; the total then reads 0 Pts
        // even though passengers were carried.
        Do("wait 420");
        Assert.Equal("00:00", Text("zamanText"));
        Assert.True(Shown("panelGameOver"));
        Assert.Equal("0 Pts", Text("txtToplamPuan"));
    }

    [Fact]
    public void PauseFreezesTheGameAndButtonsWork()
    {
        Play.Start("btn_gorev1Baslat", "ayarlarPopupAc", "trafikYogunlukAcKapat");
        // Five seconds pass first so the clock has moved and a traffic car exists to be frozen.
        Do("wait 5.1", "btnMotorCalisti", "btnOyunDurdur");
        Assert.False(Shown("btnMotorCalistir") || Shown("bilgiMotorCalistir"));
        Assert.True(Play.Bus.GetComponent<Rigidbody>().isKinematic);
        var car = Play.Cars.Single().transform;
        var (time, at) = (Text("zamanText"), car.position);
        // While paused, a stop command boards nobody and neither the clock nor the car moves.
        Do("durak", "wait 2");
        Assert.Equal(time, Text("zamanText"));
        Assert.Equal(at, car.position);
        Assert.Equal(0, Singleton.getYolcuSayisi());

        Do("btnDevamEt", "wait 1");
        Assert.False(Play.Bus.GetComponent<Rigidbody>().isKinematic);
        Assert.NotEqual(time, Text("zamanText"));
        // Restarting resets the clock to the route mode's 06:59.
        Do("btnOyunDurdur", "btnYenidenBaslat");
        Assert.Equal("06:59", Text("zamanText"));
        Do("btnOyunDurdur", "btnAnaMenuDon");
        Assert.Equal("menu", Engine.scene);
    }

    [Fact]
    public void GuideArrowFloatsAboveTheBusTowardTheStop()
    {
        Play.Start();
        var arrow = Go("yolKlavuz").transform;
        Assert.Equal(Play.Bus.transform.position + new Vector3(0, 4, 0), arrow.position);
        // 40 / √1616 = 40 / √(40² + 4²): the z share of a direction whose parts are 40 and 4, the
        // 4 matching the arrow's height above the bus.
        Assert.Equal(40 / System.MathF.Sqrt(1616), arrow.forward.z, 4);
        for (int i = 0; i < 3; i++) Do("durak", "wait 0.04");
        // After the third stop there is no stop to point at, so the arrow is hidden.
        Assert.False(Shown("yolKlavuz"));
    }

    [Fact]
    public void SoundsPlayOnlyWithSoundOnAndStopAlways()
    {
        Play.Start();
        var ses = Find<ses_kontrol>();
        ses.ambiyansAc();
        // Sound is switched off after the ambient sound has started, so clickAc must not play, yet
        // ambiyansKapat must still stop the ambient sound.
        PlayerPrefs.SetFloat("ses", 0);
        ses.clickAc();
        ses.ambiyansKapat();
        Assert.False(ses.click.isPlaying || ses.ambiyans.isPlaying);
        Do("durak", "wait 0.04");
        Assert.DoesNotContain("play yolcuAlmak", Out.ToString());
    }

    [Fact]
    public void WheelsTurnAndTimedObjectsGo()
    {
        Menu();
        var wheel = Go("teker");
        Assert.Equal(-0.7071f, wheel.transform.forward.x, 3);
        // With tekerEksen set to 2, one frame later the 0.7071 part moves from forward.x to
        // forward.y.
        wheel.GetComponent<tekerlekCevir>().tekerEksen = 2;
        Engine.Step();
        Assert.Equal(0.7071f, wheel.transform.forward.y, 3);

        Play.Start();
        // The efekt object is still shown at 2.9 s and gone by 3.0 s.
        Do("wait 2.9");
        Assert.True(Shown("efekt"));
        Do("wait 0.1");
        Assert.False(Shown("efekt"));
    }
}
