/*
 * Shows one of three strings from a dil_model in the Text component on the same GameObject, chosen
 * by the saved float preference "dil".
 */
using UnityEngine;
using UnityEngine.UI;

public class dil_controller : MonoBehaviour {

	public dil_model dil = new dil_model();
	
	void Start () {

        setLang();
	}

    /// <summary>
    /// A missing key reads as 0 and gives the Turkish text; a value other than 0, 1 or 2 leaves the
    /// text unchanged.
    /// </summary>
    public void setLang()
    {
        //  türkçe
        if (PlayerPrefs.GetFloat("dil") == 0)
        {
            gameObject.GetComponent<Text>().text = dil.strTr;
        }
        //  ingilizce
        if (PlayerPrefs.GetFloat("dil") == 1)
        {
            gameObject.GetComponent<Text>().text = dil.strEng;
        }
        //  rusça
        if (PlayerPrefs.GetFloat("dil") == 2)
        {
            gameObject.GetComponent<Text>().text = dil.strRus;
        }
    }
}
