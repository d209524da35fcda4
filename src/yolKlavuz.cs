/*
 * Keeps a guide object 4 units above the object tagged otobus, turned toward the current stop. The
 * stop list comes from guzergah_cont.guzergah1 at Start, but only when
 * Singleton.aktifGuzergahIndex is 1. Singleton.aktifDurakIndex picks which stop to face.
 */
using UnityEngine;
using System.Collections.Generic;

public class yolKlavuz : MonoBehaviour {
    public guzergah_controller guzergah_cont;
    GameObject arac;
    List<durak_model> aktifDurakGuzergah;

	// Use this for initialization
	void Start () {
        
        if(Singleton.aktifGuzergahIndex == 1)
        {
            aktifDurakGuzergah = guzergah_cont.guzergah1;
        }
    }
	
	// Update is called once per frame
	void Update () {
        // A null list leaves the guide idle.
        if (aktifDurakGuzergah != null)
        {
            if (aktifDurakGuzergah.Count > 0)
            {
                arac = GameObject.FindWithTag("otobus");
                if (arac != null)
                {
                    Vector3 yukseklik = arac.transform.position;
                    yukseklik.y = yukseklik.y + 4f;

                    this.transform.position = yukseklik;
                    this.transform.LookAt(aktifDurakGuzergah[Singleton.aktifDurakIndex].go.transform);

                }
            }
            else
            {
                // An empty stop list removes the guide.
                Destroy(this.gameObject);
            }
        }
    }
}
