/*
 * Drives one traffic car along a route of trafik_Node waypoints supplied by trafik_controller. In
 * each physics step while the game state is oyna, it ticks the current node's light and adds or
 * removes a Rigidbody based on distance to the object tagged otobus. Then, unless a forward
 * raycast finds something close, it steers toward the node, or, within 1 unit of it, moves on to
 * the next node when no light holds it back. Reaching a node flagged bitis destroys the car.
 * Nothing moves until setYollar has supplied a route.
 */
using UnityEngine;
using System.Collections;

public class trafik_araba_controller : MonoBehaviour {
    /// <summary>
    /// Index into yollar of the node being driven to; it wraps to 0 when it reaches the array
    /// length.
    /// </summary>
    public int aktifYolIndex = 0;    
    trafik_controller tc;
    trafik_Node[] yollar;
    public float hiz = 2f;
    /// <summary>
    /// Base length of the spacing raycast; the car's z scale is added to it.
    /// </summary>
    public int araclarArasiMesafe = 7;

    public void setTrafikController(trafik_controller tc)
    {
        this.tc = tc;
    }

    public void setYollar(trafik_Node[] p)
    {        
        this.yollar = p;
        // Places the car on the first node, so an empty route array throws here.
        transform.position = yollar[0].transform.position;
    }

    void FixedUpdate()
    {
        if (Singleton.getOyunDurum() == oyun_durum.oyna)
        {
            if (yollar != null)
            {
                trafik_Node aktifNokta = yollar[aktifYolIndex];
                aktifNokta.trafikIsigiYenile();
                aracRigidEkle();
                
                if (!aktifNokta.bitis)
                {
                    float distance = Vector3.Distance(transform.position, aktifNokta.transform.position);

                    if (!yakinMi())
                    {
                        // Within 1 unit the car stops moving. It advances only if the node has no
                        // light or its isikDurum is true; otherwise it waits there.
                        if (distance <= 1)
                        {
                            if (aktifNokta.trafikIsigi && aktifNokta.isikDurum == true)
                            {
                                aktifYolIndex++;
                            }
                            else if (!aktifNokta.trafikIsigi)
                            {
                                aktifYolIndex++;
                            }
                        }
                        else
                        {
                            hareketEt(aktifNokta);
                        }
                    }
                    else
                    {
                        StartCoroutine(trafikKararBekle());
                    }

                    // Wrapping lets a route without a bitis node loop; for example, with 4 nodes,
                    // index 4 goes back to 0.
                    if (aktifYolIndex >= yollar.Length)
                    {
                        aktifYolIndex = 0;
                    }
                }
                else
                {
                    Destroy(this.gameObject);
                }
            }
        }
    }

    private void aracRigidEkle()
    {
        GameObject otobus = GameObject.FindGameObjectWithTag("otobus");
        float mesafe = Vector3.Distance(transform.position, otobus.transform.position);
        // Within 20 units a Rigidbody with mass 3000 is added once; farther away it is removed, so
        // physics applies only near the otobus object.
        if (mesafe < 20f)
        {
            if (gameObject.GetComponent<Rigidbody>() == null)
            {
                Rigidbody rb = gameObject.AddComponent<Rigidbody>();
                rb.mass = 3000f;
            }
        }
        else if (gameObject.GetComponent<Rigidbody>() != null)
        {
            Destroy(gameObject.GetComponent<Rigidbody>());
        }
    }

    IEnumerator trafikKararBekle()
    {
        yield return new WaitForSeconds(3.0f);
    }

    private bool yakinMi()
    {
        
        RaycastHit hit;
        Vector3 startPos = transform.position;

        // The ray length is araclarArasiMesafe plus the z scale; for example, 7 + 2 = 9 units for
        // a car scaled 2 in z.
        if (Physics.Raycast(startPos, transform.forward, out hit, araclarArasiMesafe + transform.localScale.z))
        {
            Debug.DrawLine(transform.position, hit.point, Color.red);
            
            // Only hits tagged raycastBox or raycastTrafik count as close; any other hit, or no
            // hit, lets the car keep going.
            if (hit.collider.tag == "raycastBox")
            {

                return true;
            }
            else if (hit.collider.tag == "raycastTrafik")
            {
                return true;
            }
            else
            {
                return false;
            }            
        }
        else
        {
            return false;
        }
    }

    private void hareketEt(trafik_Node aktifNokta)
    {
        //hareket et
        Vector3 direction = aktifNokta.transform.position - transform.position;
        Quaternion rotation = Quaternion.LookRotation(direction);
        // The turn rate scales with hiz: at hiz 2 the slerp factor is deltaTime × 10 each step.
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * (5f * hiz));
        // Moves hiz/10 units per physics step along the car's own forward axis; for example, 0.2
        // at hiz 2.
        transform.Translate(Vector3.forward / (10f / hiz));               
    }

    void OnDrawGizmos()
    {
        if (yollar != null)
        {
            foreach (trafik_Node current in yollar)
            {
                Gizmos.color = Color.red;
                // Colours are red for plain nodes, green for a light with isikDurum true and
                // magenta when it is false. Start and end nodes are gray, which overrides the
                // others.
                if (current.trafikIsigi)
                {
                    if (current.isikDurum)
                    {
                        Gizmos.color = Color.green;
                    }
                    else if (!current.isikDurum)
                    {
                        Gizmos.color = Color.magenta;
                    }
                }
                if (current.baslangic || current.bitis)
                {
                    Gizmos.color = Color.gray;
                }
                Gizmos.DrawSphere(current.transform.position, 1f);
            }
        }
    }
}
