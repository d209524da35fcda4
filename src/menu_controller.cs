/*
 * Drives the main menu scene: it seeds default settings on first launch, syncs the settings
 * switches with values saved in PlayerPrefs, and shows a browsable 3D preview of the selectable
 * vehicles. Stepping through vehicles moves index, and spawn() rebuilds the preview, rewrites the
 * hiz/manevra/yolcu prefs from the chosen car, saves the selection and then decides between
 * showing the purchase panel or the start button. Purchases record a per-vehicle ownership flag in
 * PlayerPrefs, and the start-mode buttons set the game mode and state on Singleton before loading
 * the "oyun" scene. Start must run ilkAcilis before anything reads prefs, so defaults exist before
 * the UI is drawn.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Facebook.Unity;
using AssemblyCSharp;

public class menu_controller : MonoBehaviour {

	/// <summary>
	/// Position of the previewed vehicle in arabaList; it starts at 0 on every scene load even
	/// though spawn saves it under "aracIndex".
	/// </summary>
	private int index;

	public GameObject spawnLoc;
	/// <summary>
	/// The currently instantiated preview object, destroyed and replaced on each spawn so only one
	/// vehicle is ever shown.
	/// </summary>
	private GameObject aktifArac;

	public GameObject btnSonrakiRef;
	public GameObject btnOncekiRef;
	public GameObject ayarlarPopup;
	public GameObject iletisimPopup;
    public GameObject btnSesAcKapat;
    public GameObject btnMuzikAcKapat;
    public GameObject btnAracKontrol1;
    public GameObject btnAracKontrol2;
    public GameObject btnAracKontrol3;
    public GameObject btnDilTR;
    public GameObject btnDilENG;
    public GameObject btnDilRUS;
    public GameObject btnTrafikYogunluk;

    public GameObject statsHiz;
    public GameObject statsManevra;
    public GameObject statsYolcu;

	/// <summary>
	/// Vehicle catalogue; each entry supplies the prefab, stats, price and purchase type read by
	/// spawn, satinAlinmismi and aracSatinAl.
	/// </summary>
	public araba_model[] arabaList;
	public GameObject panel_oyunModu;

    public Text txtenYuksekPuan;
    public Text txtPara;
    public GameObject pnlEnYuksekSkor;

    public AudioSource soundClick;
    public AudioSource soundMenu;
    public AudioSource soundPara;
    public GameObject loading;

    public GameObject panelSatinAl;

    public GameObject btnBaslat;
    public GameObject btnPaylasAracSatinAl;
    public GameObject btnBegenAracSatinAl;

	void Start ()
    {
        // Must come first: the music check below and initMenu read prefs that ilkAcilis writes on
        // first launch.
        ilkAcilis();
        if (PlayerPrefs.GetFloat("muzik") == 1)
        {
            soundMenu.Play();
        }

        initMenu();
        spawn();
        // spawn already calls initStats, so this second call only repeats the same refresh.
        initStats();
	}

    /* ilk açılışımızda oyun ile alakalı değerleri ayarlıyoruz */
    void ilkAcilis()
    {
        // GetInt returns 0 for a missing key, so a fresh install takes this branch exactly once
        // and then the flag is set to 1.
        if (PlayerPrefs.GetInt("ilkAcilis") == 0)
        {
            PlayerPrefs.SetInt("ilkAcilis", 1);
            // Starting money is 1000; the same setter is later called with a negated price when a
            // vehicle is bought.
            Singleton.setPara(1000);
            PlayerPrefs.SetFloat("muzik", 1);
            PlayerPrefs.SetFloat("ses", 1);
            PlayerPrefs.SetFloat("dil", 0);
            PlayerPrefs.SetFloat("aracKontrol", 1);
            PlayerPrefs.SetFloat("trafik", 0);
        }
    }

    /* sayfa açıldığında görüntü bilgilerini ayarlıyoruz */
    void initMenu()
    {
        // The settings popup is hidden on load so it only appears when ayarlarPopupAc is pressed.
        ayarlarPopupKapat();

        //sesler
        if(PlayerPrefs.GetFloat("ses") == 1)
        {
            btnSesAcKapat.GetComponent<switch_control>().switchOn();
            // Click sounds are muted rather than skipped, so every soundClick.Play call elsewhere
            // stays harmless when sound is off.
            soundClick.mute = false;
        }
        else
        {
            btnSesAcKapat.GetComponent<switch_control>().switchOff();
            soundClick.mute = true;
        }

        //müzik
        if (PlayerPrefs.GetFloat("muzik") == 1)
        {
            btnMuzikAcKapat.GetComponent<switch_control>().switchOn();
        }
        else
        {
            btnMuzikAcKapat.GetComponent<switch_control>().switchOff();
        }

        //trafik yogunluk
        if (PlayerPrefs.GetFloat("trafik") == 1)
        {
            btnTrafikYogunluk.GetComponent<switch_control>().switchOn();
        }
        else
        {
            btnTrafikYogunluk.GetComponent<switch_control>().switchOff();
        }

        //dil
        if (PlayerPrefs.GetFloat("dil") == 0)
        {
            btnDilTR.GetComponent<switch_control>().switchOn();
        }
        else if (PlayerPrefs.GetFloat("dil") == 1)
        {
            btnDilENG.GetComponent<switch_control>().switchOn();
        }
        else if (PlayerPrefs.GetFloat("dil") == 2)
        {
            btnDilRUS.GetComponent<switch_control>().switchOn();
        }

        //arac kontrol
        initAracKontrol();
        // Language switches are set here a second time with all three buttons updated, so exactly
        // one language appears selected.
        initDilKontrol();

        float enYuksek = PlayerPrefs.GetFloat("enyuksek");
        // GetFloat gives 0 when no best score is saved yet, which hides the panel instead of
        // showing "0".
        if (enYuksek > 0)
        {
            txtenYuksekPuan.text = enYuksek + "";
            pnlEnYuksekSkor.SetActive(true);
        }
        else
        {
            pnlEnYuksekSkor.SetActive(false);
        }
    }

    /// <summary>
    /// Repaints the three control-mode switches as a radio group from the saved "aracKontrol" value
    /// (1, 2 or 3); any other value leaves them as they are.
    /// </summary>
    void initAracKontrol()
    {
        //arac kontrol
        if (PlayerPrefs.GetFloat("aracKontrol") == 1)
        {
            btnAracKontrol1.GetComponent<switch_control>().switchOn();
            btnAracKontrol2.GetComponent<switch_control>().switchOff();
            btnAracKontrol3.GetComponent<switch_control>().switchOff();
        }
        else if (PlayerPrefs.GetFloat("aracKontrol") == 2)
        {
            btnAracKontrol1.GetComponent<switch_control>().switchOff();
            btnAracKontrol2.GetComponent<switch_control>().switchOn();
            btnAracKontrol3.GetComponent<switch_control>().switchOff();
        }
        else if (PlayerPrefs.GetFloat("aracKontrol") == 3)
        {
            btnAracKontrol1.GetComponent<switch_control>().switchOff();
            btnAracKontrol2.GetComponent<switch_control>().switchOff();
            btnAracKontrol3.GetComponent<switch_control>().switchOn();
        }
    }

    /// <summary>
    /// Same radio-group repaint for the language switches, with "dil" 0, 1 and 2 mapped to TR, ENG
    /// and RUS.
    /// </summary>
    void initDilKontrol()
    {
        //dil
        if (PlayerPrefs.GetFloat("dil") == 0)
        {
            btnDilTR.GetComponent<switch_control>().switchOn();
            btnDilENG.GetComponent<switch_control>().switchOff();
            btnDilRUS.GetComponent<switch_control>().switchOff();
        }
        else if (PlayerPrefs.GetFloat("dil") == 1)
        {
            btnDilTR.GetComponent<switch_control>().switchOff();
            btnDilENG.GetComponent<switch_control>().switchOn();
            btnDilRUS.GetComponent<switch_control>().switchOff();
        }
        else if (PlayerPrefs.GetFloat("dil") == 2)
        {
            btnDilTR.GetComponent<switch_control>().switchOff();
            btnDilENG.GetComponent<switch_control>().switchOff();
            btnDilRUS.GetComponent<switch_control>().switchOn();
        }
    }

    /*daha öncesinde satın alınan veya ilk açılışta kullanıcıya atanan araba özelliklerini sayfada gösteriyoruz */
    public void initStats()
    {
        //upgrade atamaları hiz manevra yolcu
        statsHiz.GetComponent<stat_control>().durum = (int)PlayerPrefs.GetFloat("hiz");
        statsHiz.GetComponent<stat_control>().seviyeGoster();

        statsManevra.GetComponent<stat_control>().durum = (int)PlayerPrefs.GetFloat("manevra");
        statsManevra.GetComponent<stat_control>().seviyeGoster();

        statsYolcu.GetComponent<stat_control>().durum = (int)PlayerPrefs.GetFloat("yolcu");
        statsYolcu.GetComponent<stat_control>().seviyeGoster();
        
        txtPara.text = Singleton.getPara() + "";
    }

    /* önceki araca tıklandığında ilgili aracı gösteriyoruz */
    void onceki()
    {
        // Stops at the first vehicle; the button is also hidden there by spawn, so this guard only
        // matters if it is called another way.
        if (index > 0)
        {
            index--;
            spawn();
        }
    }

    /* sonraki araca tıklandığında ilgili aracı gösteriyoruz */
    void sonraki()
    {
        // With 3 vehicles, index can reach at most 2.
        if (index < arabaList.Length - 1)
        {
            index++;
            spawn();
        }
    }

    /* arac seçimlerini ve verilerini ekrana basıyoruz */
    void spawn()
    {
        // With 3 vehicles: index 0 hides the previous button and shows next; index 1 shows both;
        // index 2 shows previous and hides next.
        if (index <= 0)
        {
            btnOncekiRef.SetActive(false);
        }
        else
        {
            btnOncekiRef.SetActive(true);
        }
        if (index >= arabaList.Length - 1)
        {
            btnSonrakiRef.SetActive(false);
        }
        else
        {
            btnSonrakiRef.SetActive(true);
        }

        //spawn araç
        if (aktifArac != null)
        {
            Destroy(aktifArac);
        }
        // The prefab is created at the spawn marker with no rotation, then turned 45 degrees
        // around Y below so it faces the camera at an angle.
        aktifArac = Instantiate(arabaList[index].go, spawnLoc.transform.position, Quaternion.identity);
        // The chosen vehicle's stats overwrite the saved hiz/manevra/yolcu values before initStats
        // reads them back, so the stat bars always match the preview.
        PlayerPrefs.SetFloat("hiz", arabaList[index].hiz);
        PlayerPrefs.SetFloat("manevra", arabaList[index].manevra);
        PlayerPrefs.SetFloat("yolcu", arabaList[index].yolcu);
        initStats();
        // The unsuffixed "aracIndex" key holds the selected vehicle, while "aracIndex" plus a
        // number, such as "aracIndex2", holds each vehicle's ownership flag.
        PlayerPrefs.SetInt("aracIndex", index);
        
        //yönlendir
        aktifArac.transform.Rotate(0, 45, 0);

        satinAlinmismi();
    }

    /* araç satın alınıp alınmadığını kontrol ediyoruz */
    void satinAlinmismi()
    {
        // Both alternative-purchase buttons are hidden first so a button left over from the
        // previous vehicle never stays visible.
        btnPaylasAracSatinAl.SetActive(false);
        btnBegenAracSatinAl.SetActive(false);

        // A missing ownership key reads as 0, so every vehicle counts as not owned until a
        // purchase method writes 1.
        if (PlayerPrefs.GetInt("aracIndex"+index)==0) //satın alınmamışsa
        {
            // The panel is activated before GameObject.Find because Find only returns active
            // objects, so the price label inside it can be located.
            panelSatinAl.SetActive(true);
            GameObject fiyatText=GameObject.Find("TextAracUcret");
            if (fiyatText != null)
            {
                fiyatText.GetComponent<Text>().text = arabaList[index].ucret+"";
            }
            btnBaslat.SetActive(false);

            // satinAlmaTip 1 offers the share button and 2 the like button; any other value offers
            // only the money purchase.
            if (arabaList[index].satinAlmaTip == 1)
            {
                btnPaylasAracSatinAl.SetActive(true);
            }
            if (arabaList[index].satinAlmaTip == 2)
            {
                btnBegenAracSatinAl.SetActive(true);
            }
        }
        else
        {
            panelSatinAl.SetActive(false);
            btnBaslat.SetActive(true);
        }
    }

    /// <summary>
    /// Buys the previewed vehicle with in-game money. With 1500 money and a price of 1000 the
    /// purchase goes through; with 900 nothing happens, with no sound or message.
    /// </summary>
    public void aracSatinAl()
    {
        if (Singleton.getPara() >= arabaList[index].ucret)
        {
            // The price is cast to int and negated before being passed to setPara.
            Singleton.setPara(-(int)arabaList[index].ucret);
            soundPara.Play();
            PlayerPrefs.SetInt("aracIndex" + index, 1);
            panelSatinAl.SetActive(false);
            // Refreshes the money text after the deduction.
            initStats();
            btnBaslat.SetActive(true);
        }
    }

    /// <summary>
    /// Grants the previewed vehicle without any money check or deduction, then hides both
    /// alternative-purchase buttons.
    /// </summary>
    public void aracSatinAlFacebook()
    {
        soundPara.Play();
        PlayerPrefs.SetInt("aracIndex" + index, 1);
        panelSatinAl.SetActive(false);
        initStats();
        btnBaslat.SetActive(true);

        btnPaylasAracSatinAl.SetActive(false);
        btnBegenAracSatinAl.SetActive(false);
    }


    void playGame()
    {
        // Opens the mode selection panel; the three btn_*Baslat methods below start the actual
        // game.
        panel_oyunModu.SetActive(true);
    }

    public void btn_gorev1Baslat()
    {
        // Each start button writes mode and state to Singleton before LoadScene, because those
        // values must be in place before the game scene loads.
        Singleton.setOyunModu(oyun_modu.guzergah);
        Singleton.aktifGuzergahIndex = 1;
        Singleton.setOyunDurum(oyun_durum.oyna);
        loading.SetActive(true);
        SceneManager.LoadScene("oyun");
    }

    public void btn_rastgeleBaslat()
    {
        Singleton.setOyunModu(oyun_modu.rastgele);
        Singleton.aktifGuzergahIndex = 1;
        Singleton.setOyunDurum(oyun_durum.oyna);
        loading.SetActive(true);
        SceneManager.LoadScene("oyun");
    }

    public void btn_serbestBaslat()
    {
        // Free mode leaves aktifGuzergahIndex at whatever value it already holds.
        Singleton.setOyunModu(oyun_modu.serbest);
        Singleton.setOyunDurum(oyun_durum.oyna);
        loading.SetActive(true);
        SceneManager.LoadScene("oyun");
    }

    /* buton kontrolleri */

    public void btnOnceki()
    {
        soundClick.Play();
        onceki();
    }

    public void btnSonraki()
    {
        soundClick.Play();
        sonraki();
    }

    public void play()
    {
        soundClick.Play();
        playGame();
    }

    public void ayarlarPopupKapat()
    {
        ayarlarPopup.SetActive(false);
    }

    public void oyunModuPopupKapat()
    {
        panel_oyunModu.SetActive(false);
    }

    public void ayarlarPopupAc()
    {
        soundClick.Play();
        ayarlarPopup.SetActive(true);
    }

    public void iletisimPopupAc()
    {
        soundClick.Play();
        iletisimPopup.SetActive(true);
    }

    public void iletisimPopupKapat()
    {
        iletisimPopup.SetActive(false);
    }

    public void sesAcKapat()
    {
        soundClick.Play();
        switch_control switchSesControl = btnSesAcKapat.GetComponent<switch_control>();
        // Toggles from the switch's own durum flag rather than the saved pref, then writes the new
        // value back.
        if (switchSesControl.durum == false)
        {
            switchSesControl.switchOn();
            PlayerPrefs.SetFloat("ses", 1);
            soundClick.mute = false;
        }
        else
        {
            switchSesControl.switchOff();
            PlayerPrefs.SetFloat("ses", 0);
            soundClick.mute = true;
        }
    }

    public void muzikAcKapat()
    {
        soundClick.Play();
        switch_control switchMuzikControl = btnMuzikAcKapat.GetComponent<switch_control>();
        if (switchMuzikControl.durum == false)
        {
            switchMuzikControl.switchOn();
            PlayerPrefs.SetFloat("muzik", 1);
            // Unmutes and restarts the menu music; turning it off only mutes it, so playback
            // continues silently.
            soundMenu.mute = false;
            soundMenu.Play();
        }
        else
        {
            switchMuzikControl.switchOff();
            PlayerPrefs.SetFloat("muzik", 0);
            soundMenu.mute = true;
        }
    }

    public void aracKontrol1()
    {
        soundClick.Play();
        switch_control switchAracControl = btnAracKontrol1.GetComponent<switch_control>();
        // Pressing an already-selected mode changes nothing; initAracKontrol then turns the other
        // two switches off so only one stays on.
        if (switchAracControl.durum == false)
        {
            switchAracControl.switchOn();
            PlayerPrefs.SetFloat("aracKontrol", 1);
        }
        initAracKontrol();
    }

    public void aracKontrol2()
    {
        soundClick.Play();
        switch_control switchAracControl = btnAracKontrol2.GetComponent<switch_control>();
        if (switchAracControl.durum == false)
        {
            switchAracControl.switchOn();
            PlayerPrefs.SetFloat("aracKontrol", 2);
        }
        initAracKontrol();
    }

    public void aracKontrol3()
    {
        soundClick.Play();
        switch_control switchAracControl = btnAracKontrol3.GetComponent<switch_control>();
        if (switchAracControl.durum == false)
        {
            switchAracControl.switchOn();
            PlayerPrefs.SetFloat("aracKontrol", 3);
        }
        initAracKontrol();
    }

    public void trafikYogunlukAcKapat()
    {
        soundClick.Play();
        switch_control switchTrafikControl = btnTrafikYogunluk.GetComponent<switch_control>();
        if (switchTrafikControl.durum == false)
        {
            switchTrafikControl.switchOn();
            PlayerPrefs.SetFloat("trafik", 1);
        }
        else
        {
            switchTrafikControl.switchOff();
            PlayerPrefs.SetFloat("trafik", 0);
        }
    }

    private void dilDegistir()
    {
        // Gathers every dil_controller in the scene so each visible label is refreshed for the
        // newly saved language.
        dil_controller[] labels = FindObjectsOfType(typeof(dil_controller)) as dil_controller[];
        foreach (dil_controller label in labels)
        {
            label.setLang();
        }
    }

    public void btn_DilTR()
    {
        soundClick.Play();
        switch_control switchDilControl = btnDilTR.GetComponent<switch_control>();
        if (switchDilControl.durum == false)
        {
            switchDilControl.switchOn();
            PlayerPrefs.SetFloat("dil", 0);
        }
        // Runs after the "dil" pref is written, then initDilKontrol clears the other two language
        // switches.
        dilDegistir();
        initDilKontrol();
    }

    public void btn_DilENG()
    {
        soundClick.Play();
        switch_control switchDilControl = btnDilENG.GetComponent<switch_control>();
        if (switchDilControl.durum == false)
        {
            switchDilControl.switchOn();
            PlayerPrefs.SetFloat("dil", 1);
        }
        dilDegistir();
        initDilKontrol();
    }

    public void btn_DilRUS()
    {
        soundClick.Play();
        switch_control switchDilControl = btnDilRUS.GetComponent<switch_control>();
        if (switchDilControl.durum == false)
        {
            switchDilControl.switchOn();
            PlayerPrefs.SetFloat("dil", 2);
        }
        dilDegistir();
        initDilKontrol();
    }

    public void oyundanCik()
    {
        // Application.Quit has no effect inside the Unity editor; it only closes a built player.
        Application.Quit();
    }

    public void biziDestekle()
    {
        // Opens the app's store page via the market URL scheme used by Android.
        Application.OpenURL("market://details?id=fenrerel.extremebussimulator");
    }
}
