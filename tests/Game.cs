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
