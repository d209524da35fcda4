/*
 * Completes a stop task when the bus halts inside a stop trigger. Entering a collider tagged durak
 * arms yolcuAlBekle, but only if the durakGuzergah object exists; leaving the trigger disarms it.
 * During play, once armed and with the RCC_CarControllerV3 speed below 1, it calls durakGorevTamam
 * on that object's guzergah_controller.
 */
using UnityEngine;

public class yolcuAl : MonoBehaviour
{
    GameObject guzergah;
    bool yolcuAlBekle;
    RCC_CarControllerV3 aracCnt;
    // Use this for initialization
    void Start()
    {
        guzergah = GameObject.Find("durakGuzergah");
        aracCnt = GameObject.FindGameObjectWithTag("otobus").GetComponent<RCC_CarControllerV3>();
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "durak" && guzergah != null)
        {
            yolcuAlBekle = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "durak")
        {
            yolcuAlBekle = false;
        }
    }
    
    void FixedUpdate()
    {
        if (Singleton.getOyunDurum() == oyun_durum.oyna)
        {
            if (yolcuAlBekle)
            {
                float aracHiz = aracCnt.speed;
                if(aracHiz < 1 && yolcuAlBekle)
                {
                    guzergah.GetComponent<guzergah_controller>().durakGorevTamam();
                    // Cleared after reporting, so one stop visit reports only once until the
                    // trigger is entered again.
                    yolcuAlBekle = false;
                }
            }
        }
    }

    
}
