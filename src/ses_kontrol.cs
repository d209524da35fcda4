/*
 * Plays and stops five sound effects held as AudioSource fields. Each method ending in Ac starts
 * its sound only when the PlayerPrefs float under "ses" equals exactly 1. An unset key reads as 0,
 * so every sound stays silent until it is set. Each method ending in Kapat stops its sound if it
 * is playing, whatever the setting.
 */
using UnityEngine;

public class ses_kontrol : MonoBehaviour {
    public AudioSource ambiyans;
    public AudioSource ciglik;
    public AudioSource yolcuAlmak;
    public AudioSource click;
    public AudioSource para;

    public void ambiyansAc()
    {
        // The isPlaying check stops a repeated call from restarting the ambience from the
        // beginning.
        if (PlayerPrefs.GetFloat("ses") == 1 && !ambiyans.isPlaying)
        {
            ambiyans.Play();
        }
    }

    public void ambiyansKapat()
    {
        if (ambiyans.isPlaying)
        {
            ambiyans.Stop();
        }
    }

    public void ciglikAc()
    {
        // The other effects have no isPlaying check, so calling one again while it plays restarts
        // it.
        if (PlayerPrefs.GetFloat("ses") == 1)
        {
            ciglik.Play();
        }
    }

    public void ciglikKapat()
    {
        if (ciglik.isPlaying)
        {
            ciglik.Stop();
        }
    }

    public void yolcuAlAc()
    {
        if (PlayerPrefs.GetFloat("ses") == 1)
        {
            yolcuAlmak.Play();
        }
    }

    public void yolcuAlKapat()
    {
        if (yolcuAlmak.isPlaying)
        {
            yolcuAlmak.Stop();
        }
    }

    public void clickAc()
    {
        if (PlayerPrefs.GetFloat("ses") == 1)
        {
            click.Play();
        }
    }

    public void clickKapat()
    {
        if (click.isPlaying)
        {
            click.Stop();
        }
    }

    public void paraAc()
    {
        if (PlayerPrefs.GetFloat("ses") == 1)
        {
            para.Play();
        }
    }

    public void paraKapat()
    {
        if (para.isPlaying)
        {
            para.Stop();
        }
    }

}
