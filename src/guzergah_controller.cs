using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class guzergah_controller : MonoBehaviour {
    public List<durak_model> guzergah1 = new List<durak_model>();
    private List<durak_model> aktifDurakGuzergah;
    private hud hud_cont;
    public ses_kontrol ses;
    // Use this for initialization
    void Start () {
        // Only route index 1 is wired; any other index leaves aktifDurakGuzergah null, and
        // durakAktifYap then does nothing.
        hud_cont = GameObject.Find("hud_control").GetComponent<hud>();
        if(Singleton.aktifGuzergahIndex == 1)
        {
            aktifDurakGuzergah = guzergah1;
        }
        // Free mode never activates a stop, so the round there ends only by the timer.
        if (Singleton.getOyunModu() != oyun_modu.serbest)
        {
            durakAktifYap();
        }
    }
	
    public void durakGorevTamam()
    {
        ses.yolcuAlAc();
        // The stop just reached is at aktifDurakIndex, which is 0 in route mode.
        int yolcuSayisi = aktifDurakGuzergah[Singleton.aktifDurakIndex].yolcuSayisi;
        Singleton.yolcuMutlulukSeviyesi = Singleton.yolcuMutlulukSeviyesi + 1;
        Singleton.setPara(yolcuSayisi * 10);
        ses.paraAc();
        Singleton.setYolcuSayisi(yolcuSayisi);
        Singleton.bindiSayisi += yolcuSayisi;
        //ilk duraktan inenleri çıkart
        if (aktifDurakGuzergah[Singleton.aktifDurakIndex].durakIndex > 1)
        {
            int inen = Random.Range(0, 5);
            Singleton.setYolcuSayisi(-inen);
            Singleton.indiSayisi += inen;
        }
        hud_cont.indiBindiYaz();
        //rastgele olmsyanlara
        if (Singleton.getOyunModu() == oyun_modu.guzergah)
        {
            // In route mode the reached stop is destroyed and removed, so the list shrinks and
            // an empty list ends the game.
            Destroy(aktifDurakGuzergah[0].go);
            aktifDurakGuzergah.RemoveAt(0);
        }

        //rastgele
        else if(Singleton.getOyunModu() == oyun_modu.rastgele)
        {
            // Random mode only hides the stop and never removes it, so Count never reaches zero
            // and only the timer ends the round.
            aktifDurakGuzergah[Singleton.aktifDurakIndex].go.SetActive(false);
        }
        durakAktifYap();
    }

    public void durakAktifYap()
    {
        if(aktifDurakGuzergah != null)
        {
            if(aktifDurakGuzergah.Count > 0)
            {
                if (Singleton.getOyunModu() == oyun_modu.guzergah)
                {
                    aktifDurakGuzergah[0].go.SetActive(true);
                    Singleton.aktifDurakIndex = 0;
                }
                if (Singleton.getOyunModu() == oyun_modu.rastgele)
                {
                    // The int overload excludes the max, so Count lets every stop be picked.
                    int a = Random.Range(0, aktifDurakGuzergah.Count);
                    Singleton.aktifDurakIndex = a;
                    aktifDurakGuzergah[a].go.SetActive(true);
                }
            }
            else if(aktifDurakGuzergah.Count <= 0)
            {
                Singleton.setOyunDurum(oyun_durum.game_over);
                hud_cont.panelGameOverGoster();
            }
        }
    }
}
