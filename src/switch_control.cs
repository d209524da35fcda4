/*
 * Switches a Button between the sprites imgOk and imgNo and records in durum which one is shown
 * (true means imgOk).
 */
using UnityEngine;
using UnityEngine.UI;

public class switch_control : MonoBehaviour {
    public Sprite imgOk;
    public Sprite imgNo;
    public bool durum = true; 
       
    public void switchOn()
    {
        gameObject.GetComponent<Button>().image.overrideSprite = imgOk;
        durum = true;
    }

    public void switchOff()
    {
        gameObject.GetComponent<Button>().image.overrideSprite = imgNo;
        durum = false;
    }
}
