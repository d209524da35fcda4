/*
 * Spawns traffic cars every 5 seconds of play while the PlayerPrefs float "trafik" equals 1. Each
 * spawn picks a random car prefab and a random route from guzergahlar. It collects that route's
 * trafik_Node children and hands them to the new car's trafik_araba_controller, which then drives
 * on its own.
 */
using UnityEngine;

public class trafik_controller : MonoBehaviour {
    public GameObject[] arabalar;
    public GameObject[] guzergahlar;
    trafik_Node[] yollar;
    float yeniArabaBeklemeSuresi = 5f;
    public int trafikMaxAracSayisi = 5;

    public void yeniAraba()
    {
        GameObject[] boxColliders = GameObject.FindGameObjectsWithTag("raycastBox");

        // Objects tagged "raycastBox" are counted as cars. Spawning continues while the count is
        // below the maximum.
        if (boxColliders.Length < trafikMaxAracSayisi)
        {
            // The integer form of Random.Range excludes the upper bound, so any index from 0 to
            // Length-1 can be picked.
            GameObject secilenAraba = arabalar[Random.Range(0, arabalar.Length)];
            GameObject instAraba = Instantiate(secilenAraba, new Vector3(1, 0, 0), Quaternion.identity);

            instAraba.GetComponent<trafik_araba_controller>().setTrafikController(this);
            // The route is chosen right before setYollar, so each car gets its own random route,
            // with nodes in hierarchy order.
            yollariTani();           
            instAraba.GetComponent<trafik_araba_controller>().setYollar(yollar);
        }

        
    }

    private void yollariTani()
    {
        GameObject aktifRota = guzergahlar[Random.Range(0, guzergahlar.Length)];
        yollar = aktifRota.GetComponentsInChildren<trafik_Node>();
    }

    void FixedUpdate()
    {
        if (Singleton.getOyunDurum() == oyun_durum.oyna)
        {
            yeniArabaBeklemeSuresi -= Time.deltaTime;
            if (yeniArabaBeklemeSuresi <= 0)
            {
                if(PlayerPrefs.GetFloat("trafik") == 1)
                {
                    yeniAraba();
                }
                // The timer resets even when traffic is off, so the preference is checked again
                // every 5 seconds.
                yeniArabaBeklemeSuresi = 5f;
            }
        }
    }

}
