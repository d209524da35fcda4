/*
 * Shows one of six sprites on the attached Button according to durum. seviyeGoster sets the
 * image's overrideSprite, mapping durum 1 to img1 through durum 6 to img6. Callers set durum first
 * and then call it.
 */
using UnityEngine;
using UnityEngine.UI;

public class stat_control : MonoBehaviour {
    public Sprite img1;
    public Sprite img2;
    public Sprite img3;
    public Sprite img4;
    public Sprite img5;
    public Sprite img6;
    /// <summary>
    /// Starts at 1, so a component left unchanged shows img1 when seviyeGoster runs.
    /// </summary>
    public int durum = 1;

    public void seviyeGoster()
    {
        // Any durum outside 1 to 6, including 0 or 7, leaves the current sprite unchanged.
        if (durum == 1)
        {
            gameObject.GetComponent<Button>().image.overrideSprite = img1;
        }
        else if (durum == 2)
        {
            gameObject.GetComponent<Button>().image.overrideSprite = img2;
        }
        else if (durum == 3)
        {
            gameObject.GetComponent<Button>().image.overrideSprite = img3;
        }
        else if (durum == 4)
        {
            gameObject.GetComponent<Button>().image.overrideSprite = img4;
        }
        else if (durum == 5)
        {
            gameObject.GetComponent<Button>().image.overrideSprite = img5;
        }
        else if (durum == 6)
        {
            gameObject.GetComponent<Button>().image.overrideSprite = img6;
        }
    }

}
