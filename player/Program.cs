// The stand-in for Unity's player: loads "menu", then reads a player's commands line by line from
// standard input until it ends or the game quits. See README.md for the commands.
using System;
using System.Globalization;
using System.Linq;
using Facebook.Unity;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("error " + e.Message); }
        }
    }

    /// <summary>Registers the scenes, loads "menu" and runs its first step.</summary>
    public static void Start()
    {
        Scenes.Register();
        Engine.quit = false;
        SceneManager.LoadScene("menu");
        Engine.Step();
    }

    public static void Run(string line)
    {
        var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return;
        switch (a[0])
        {
            case "wait": Engine.Run(Number(a[1])); break;
            case "drive":
                var car = GameObject.FindGameObjectWithTag("otobus").GetComponent<RCC_CarControllerV3>();
                car.speed = Number(a[1]);
                car.brakeInput = Number(a[2]);
                car.currentGear = int.Parse(a[3]);
                break;
            case "durak": Durak(); break;
            case "show": Show(); break;
            case "fb": FB.Account = a.Length > 1 ? a[1] : null; break;
            case "app": AndroidJavaObject.packages.Add(a[1]); break;
            case "reward": RewardBasedVideoAd.reward.Amount = Number(a[1]); break;
            default: Press(a[0]); break;
        }
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>Clicks the first shown button wired to that method; a scene that it loads is then built and started.</summary>
    static void Press(string method)
    {
        var button = Engine.Objects.Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b?.onClick?.Method.Name == method);
        if (button == null) { Console.WriteLine("no such button is shown: " + method); return; }
        button.onClick();
        if (Engine.pending != null) Engine.Step();
    }

    /// <summary>Drives the bus away for a step, then onto the stop that is active now.</summary>
    static void Durak()
    {
        var stop = GameObject.FindGameObjectWithTag("durak");
        if (stop == null) { Console.WriteLine("no active stop"); return; }
        var bus = GameObject.FindGameObjectWithTag("otobus").transform;
        bus.position = new Vector3(0, 1000, 0);
        Engine.Step();
        bus.position = stop.transform.position;
    }

    static void Show()
    {
        Console.WriteLine("scene " + Engine.scene);
        foreach (var o in Engine.Objects)
        {
            var s = "  " + o.name;
            var p = o.transform.position;
            if (p.x != 0 || p.y != 0 || p.z != 0) s += " " + p;
            if (o.GetComponent<Text>() is Text t) s += ": " + t.text;
            if (o.GetComponent<Button>() is Button b) s += " [" + b.image.overrideSprite?.name + "]";
            if (o.GetComponent<RawImage>() is RawImage r) s += " [" + r.texture?.name + "]";
            Console.WriteLine(s);
        }
    }
}
