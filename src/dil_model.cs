/*
 * Serializable holder for one text in three languages, filled by constructor or inspector.
 */
using UnityEngine;

[System.Serializable]
public class dil_model {

    public string strTr;
    public string strEng;
    public string strRus;

    public dil_model(string tr, string eng, string rus)
    {
        strTr = tr;strEng = eng;strRus = rus;
    }

    public dil_model()
    {
    }
}
