/*
 * Marks one waypoint of a traffic route. If the waypoint has a traffic light, it flips isikDurum
 * after every 5 seconds of accumulated time. The timer advances only when trafikIsigiYenile is
 * called.
 */
using UnityEngine;

public class trafik_Node : MonoBehaviour {
    public bool trafikIsigi;
    public bool isikDurum;
    public bool baslangic;
    public bool bitis;
    float trafikIsigiBeklemeSuresi = 5f;

    public void trafikIsigiYenile()
    {
        if (trafikIsigi)
        {
            // Cars call this every physics step for their current node, so two cars heading to the
            // same node drain the timer twice as fast.
            trafikIsigiBeklemeSuresi -= Time.deltaTime;
            if (trafikIsigiBeklemeSuresi <= 0)
            {
                if (isikDurum == false)
                {
                    isikDurum = true;
                }
                else
                {
                    isikDurum = false;
                }
                trafikIsigiBeklemeSuresi = 5f;
            }
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(this.gameObject.transform.position, 1f);
    }

}
