/*
 * Runs the in-game HUD: on each physics step while the state is oyna it slides the speed, brake
 * and happiness indicators along their panels, shows the passenger count, counts the time down
 * and, about once a second, takes penalties off the score held in Singleton. Start measures the
 * panel widths before init resets the score, the timer and the counters. When time runs out the
 * state becomes game_over, which stops these updates, and the totals are shown. The buttons pause
 * the game by freezing the bus Rigidbody, resume it, or load a scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using AssemblyCSharp;

public class hud : MonoBehaviour
{
	private RCC_CarControllerV3 rcc;
	public GameObject hiz_hud;
	public GameObject fren_hud;
	public GameObject fren_panel;
	public GameObject panel_mutluluk;
	public GameObject hud_mutluluk;
	private float ilkPosX;
	private float ilkPosFren;
	private float ilkPosMutluluk;
	private float rectW;
	private float rectWMutluluk;
	private float timeLeft;
	private float timeLeftPuanlama;
	public UnityEngine.UI.Text zamanText;
	public GameObject textYolcuSayisi;

	public GameObject panelGameOver;
	public GameObject btnMotorCalistir;
	public GameObject txtSurusPuani;
	public GameObject txtTrafikPuani;
	public GameObject txtSurePuani;
	public GameObject txtYolcuPuani;
	public GameObject txtToplamPuan;

	public GameObject panelOyunDurdur;
	public GameObject bilgiMotorCalistir;
	public UnityEngine.UI.Text txtIndi;
	public UnityEngine.UI.Text txtBindi;
	public UnityEngine.UI.Text txtPara;

	public GameObject panelCezaMesaj;
	public GameObject TextCezaMesaj;

	public ses_kontrol ses;
	public GameObject panelLoading;

	void Start ()
	{
		// GetWorldCorners gives world units, so these widths match the world-space x offsets used
		// in FixedUpdate.
		rectW = panelGenislik (fren_panel);
		rectWMutluluk = panelGenislik (panel_mutluluk);

		init ();
	}

	private void init ()
	{
		// Each of the four scores starts at 1000, so a run with no penalties totals 4000.
		Singleton.setPuan (new puan_model { surePuani = 1000, surusPuani = 1000, trafikPuani = 1000, yolcuPuani = 1000 });

		// The default of 420 seconds (7:00) is used by modes other than rastgele (720, 12:00) and
		// serbest (1200, 20:00).
		timeLeft = 420;

		if (Singleton.getOyunModu () == oyun_modu.rastgele) {
			timeLeft = 720;
		}
		if (Singleton.getOyunModu () == oyun_modu.serbest) {
			timeLeft = 1200;
		}
		// The first penalty check comes one second after start.
		timeLeftPuanlama = 1;
        
		btnMotorCalistir.SetActive (true);
		Singleton.bindiSayisi = 0;
		Singleton.indiSayisi = 0;
		Singleton.yolcuMutlulukSeviyesi = 0;
		// setYolcuSayisi is used as a delta elsewhere, with a negative count for drop-offs, so
		// passing the negated current count brings it back to zero.
		Singleton.setYolcuSayisi (-Singleton.getYolcuSayisi ());
		indiBindiYaz ();
	}

	private float panelGenislik (GameObject go)
	{
		RectTransform rt = (RectTransform)go.transform;
		// Corners 0 and 2 are bottom-left and top-right, so their x gap is the panel width.
		Vector3[] v = new Vector3[4];
		rt.GetWorldCorners (v);
		return Mathf.Abs (v [0].x - v [2].x);
	}

	void FixedUpdate ()
	{
		if (Singleton.getOyunDurum () == oyun_durum.oyna) {
			if (rcc == null) {
				// The bus is looked up by tag on the first playing step and then cached.
				rcc = GameObject.FindGameObjectWithTag ("otobus").GetComponent<RCC_CarControllerV3> ();
			}
			Vector3 pos = hiz_hud.transform.position;
			Vector3 posFren = fren_hud.transform.position;
			Vector3 posMutluluk = hud_mutluluk.transform.position;
            
            // Zero means no baseline yet, so the first position read becomes the fixed origin for
            // that indicator.
            if (ilkPosX == 0) {
				ilkPosX = pos.x;
			}
			if (ilkPosFren == 0) {
				ilkPosFren = posFren.x;
			}
			if (ilkPosMutluluk == 0) {
				ilkPosMutluluk = posMutluluk.x;
			}
			// Each offset is added to the stored baseline rather than to the current position, so
			// indicators never drift between steps.
			pos.x = ilkPosX + hizGoster ();
			posFren.x = ilkPosFren + frenGoster ();
			posMutluluk.x = ilkPosMutluluk + mutlulukGoster ();
			hiz_hud.transform.position = pos;
			fren_hud.transform.position = posFren;
			hud_mutluluk.transform.position = posMutluluk;

			textYolcuSayisi.GetComponent<UnityEngine.UI.Text> ().text = Singleton.getYolcuSayisi () + string.Empty;

			if(Singleton.getYolcuSayisi() > 0)
            {
				ses.ambiyansAc();
            }
            else
            {
				ses.ambiyansKapat();
            }

			//vakit sayıcı
			timeLeft = Mathf.Max (timeLeft - Time.deltaTime, 0);
			zamanGoster ();
			if (timeLeft <= 0) {
				Singleton.setOyunDurum (oyun_durum.game_over);
				panelGameOverGoster ();
			}
			// A separate accumulator reset to 1 makes puanHesapla run roughly once per second of
			// play.
			timeLeftPuanlama -= Time.deltaTime;
			if (timeLeftPuanlama <= 0) {
				puanHesapla ();
				timeLeftPuanlama = 1;
			}
		}
	}

	private void puanHesapla ()
	{
		puan_model puan = Singleton.getPuan ();
		// Each check above speed 50 costs 100 driving and 25 traffic points, so ten seconds of
		// speeding take all 1000 driving points.
		if (rcc.speed > 50) {
			puan.surusPuani -= 100;
			puan.trafikPuani -= 25;
			Singleton.yolcuMutlulukSeviyesi--;
			// The float "dil" picks the message language (0, 1 or 2); any other value shows no
			// message.
			if (PlayerPrefs.GetFloat ("dil") == 0)
				cezaMesajGoster ("Aşırı Hız Cezası");
			if (PlayerPrefs.GetFloat ("dil") == 1)
				cezaMesajGoster ("Over Speed Criminal");
			if (PlayerPrefs.GetFloat ("dil") == 2)
				cezaMesajGoster ("Штраф За Превышение Скорости");
			Debug.Log ("hız cezası");
		}
		// All three conditions must hold: moving faster than 5, brake at 0.8 or more, and in a
		// forward gear.
		if (rcc.speed > 5 & rcc.brakeInput >= 0.8f & rcc.currentGear >= 1) {
			puan.yolcuPuani -= 100;
			puan.surusPuani -= 25;
			puan.trafikPuani -= 25;
			Singleton.yolcuMutlulukSeviyesi--;
			if (PlayerPrefs.GetFloat ("dil") == 0)
				cezaMesajGoster ("Sert Fren Cezası");
			if (PlayerPrefs.GetFloat ("dil") == 1)
				cezaMesajGoster ("Hard Brake Penalty");
			if (PlayerPrefs.GetFloat ("dil") == 2)
				cezaMesajGoster ("Жесткие Тормоза Наказание");
			if (Singleton.getYolcuSayisi () > 0) {
				ses.ciglikAc ();
			}
			Debug.Log ("fren cezası");
		}
		// Under one second left, all four scores are set to zero.
		if (timeLeft < 1) {
			puan.yolcuPuani = 0;
			puan.surePuani = 0;
			puan.trafikPuani = 0;
			puan.surusPuani = 0;
			Singleton.yolcuMutlulukSeviyesi--;
			if (PlayerPrefs.GetFloat ("dil") == 0)
				cezaMesajGoster ("Süre İçerisinde Güzergah Bitmedi");
			if (PlayerPrefs.GetFloat ("dil") == 1)
				cezaMesajGoster ("In Time Done Route"); 
			if (PlayerPrefs.GetFloat ("dil") == 2)
				cezaMesajGoster ("В Течение Не Конец Маршрута"); 
			Debug.Log ("süre cezası");
		}
		Singleton.setPuan (puan);
	}

	private void cezaMesajGoster (string mesaj)
	{
		panelCezaMesaj.SetActive (true);
		TextCezaMesaj.GetComponent<UnityEngine.UI.Text> ().text = mesaj;
		// Each call starts its own one-second hide, so an earlier timer can hide a newer message
		// before that message has had a full second.
		StartCoroutine (cezaMesajGizle ());
		
	}

	private IEnumerator cezaMesajGizle ()
	{
		yield return new WaitForSeconds (1);
		panelCezaMesaj.SetActive (false);
	}

	private void zamanGoster ()
	{
		// For example, 125.7 seconds gives 2 minutes and 5 seconds, shown as "02:05".
		int minutes = Mathf.FloorToInt (timeLeft / 60);
		int seconds = Mathf.FloorToInt (timeLeft % 60);
		zamanText.text = string.Format ("{0}{1}:{2}{3}", minutes < 10 ? "0" : string.Empty, minutes, seconds < 10 ? "0" : string.Empty, seconds);
	}

	private float hizGoster ()
	{
		// Speed is used directly as the world-space offset and capped at rectW-10. With rectW 200,
		// a speed of 250 gives 190; a speed of zero gives 3.
		float a = rcc.speed;
		if (a == 0) {
			return 3;
		}
		if (a > (rectW - 10))
        {
			return rectW - 10;
		} else {
			return a;
		}
	}

	private float frenGoster ()
	{
		float a = rcc.brakeInput;
		if (a == 0) {
			return 3;
		}
		if (a > 0) {
			// The brake input is scaled to the panel width, so 0.5 with rectW 200 gives 95.
			return a * (rectW - 10);
		}
		return a;
	}

	private float mutlulukGoster ()
	{
		// The level times 10 is clamped to within 10 of each half-width. With a width of 300,
		// level 20 gives 200, which is clamped to 140; negative levels move left of the baseline.
		float a = Singleton.yolcuMutlulukSeviyesi * 10;
		if (a > rectWMutluluk / 2) {
			a = (rectWMutluluk / 2) - 10;
		}
		if (a <-(rectWMutluluk/2)) {
			a = -(rectWMutluluk/2) + 10;
		}
		return a;
	}

	public void indiBindiYaz ()
	{
		txtIndi.text = Singleton.indiSayisi + string.Empty;
		txtBindi.text = Singleton.bindiSayisi + string.Empty;
		txtPara.text = Singleton.getPara () + string.Empty;
	}

	public void panelGameOverGoster ()
	{

		panelGameOver.SetActive (true);
		puan_model p = Singleton.getPuan ();
		// With no penalties this is 4000.
		float toplamPuan = p.yolcuPuani + p.trafikPuani + p.surusPuani + p.surePuani;
		txtSurePuani.GetComponent<UnityEngine.UI.Text> ().text = p.surePuani + " Pts";
		txtSurusPuani.GetComponent<UnityEngine.UI.Text> ().text = p.surusPuani + " Pts";
		txtTrafikPuani.GetComponent<UnityEngine.UI.Text> ().text = p.trafikPuani + " Pts";
		txtYolcuPuani.GetComponent<UnityEngine.UI.Text> ().text = p.yolcuPuani + " Pts";
		txtToplamPuan.GetComponent<UnityEngine.UI.Text> ().text = toplamPuan + " Pts";

        // A missing key reads as 0, so the first positive total is saved as the record.
        float enyuksek = PlayerPrefs.GetFloat("enyuksek");
        if (toplamPuan > enyuksek)
        {
            Debug.Log("Yeni Rekor");
            PlayerPrefs.SetFloat("enyuksek", toplamPuan);
        }
    }

	public void btnMotorCalisti ()
	{
		btnMotorCalistir.SetActive (false);
		bilgiMotorCalistir.SetActive (false);
	}

	public void btnYenidenBaslat ()
	{ 
        ses.clickAc();
        // The state is set to oyna before the reload so the reloaded scene's HUD updates and timer
        // run.
        Singleton.setOyunDurum(oyun_durum.oyna);
		SceneManager.LoadScene ("oyun");
	}

	public void btnAnaMenuDon ()
	{
		panelLoading.SetActive (true);
		ses.clickAc ();
		SceneManager.LoadScene ("menu");
	}

	public void btnDevamEt ()
	{
		ses.clickAc ();
		// This reverses btnOyunDurdur: physics resume, and the oyna state lets FixedUpdate run
		// again.
		GameObject.FindGameObjectWithTag ("otobus").GetComponent<Rigidbody> ().isKinematic = false;
		Singleton.setOyunDurum (oyun_durum.oyna);
		panelOyunDurdur.SetActive (false);
	}

	public void btnOyunDurdur ()
	{
		ses.clickAc ();
		// Making the Rigidbody kinematic freezes the bus, and the dur state stops the HUD, the
		// timer and the penalties.
		GameObject.FindGameObjectWithTag ("otobus").GetComponent<Rigidbody> ().isKinematic = true;
		Singleton.setOyunDurum (oyun_durum.dur);
		panelOyunDurdur.SetActive (true);
	}
}
