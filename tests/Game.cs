// Runs the game through player/ as a player would, on fresh saved settings and stand-ins.
using System;
using System.IO;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    public static StringWriter Out;

    /// <summary>A first launch: empty PlayerPrefs, no Facebook account, no apps; the menu loaded and started.</summary>
    public static void Menu()
    {
        PlayerPrefs.DeleteAll();
        FB.Account = null;
        AndroidJavaObject.packages.Clear();
        Console.SetOut(Out = new StringWriter());
        Player.Start();
    }

    public static void Do(params string[] commands)
    {
        foreach (var c in commands) Player.Run(c);
    }

    public static T Find<T>() => UnityEngine.Object.FindObjectOfType<T>();

    public static GameObject Go(string name) => GameObject.Find(name);

    public static bool Shown(string name) => GameObject.Find(name) != null;

    public static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    public static string Sprite(string name) => GameObject.Find(name).GetComponent<Button>().image.overrideSprite.name;
}

static class Play
{
    /// <summary>Buys the free bus on a first launch and starts the game from the given mode button.</summary>
    public static void Start(string mode = "btn_gorev1Baslat", params string[] before)
    {
        Game.Menu();
        Game.Do(before);
        Game.Do("aracSatinAl", "play", mode);
    }

    public static GameObject Bus => GameObject.FindGameObjectWithTag("otobus");

    public static GameObject[] Cars => GameObject.FindGameObjectsWithTag("raycastBox");

    public static System.Collections.Generic.List<durak_model> Stops => Game.Find<guzergah_controller>().guzergah1;
}
