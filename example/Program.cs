// The start: plays Unity's part for the scripts in src/. It builds a scene in code, then runs one frame
// for each line of standard input and prints every object of the scene after it.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The game, shop and motion scenes, and the frame that one line of input makes.
/// </summary>
public static class Scenes
{
    public static readonly List<GameObject> Objects = new List<GameObject>();
    static dynamic[] Recolorers = new dynamic[0];
    static GameObject[] Hideable = new GameObject[0];

    public static void Game()
    {
        Load();
        GameDate.GameReady = false;
        Make("Base", 0, 0).AddComponent<LORVOTECBase>();
        var control = Make("Controller", 0, 0).AddComponent<GameControler>();
        control.RightCenterPoint = Make("RightCenter", 1, 0);
        control.RightPlayUpPoint = Make("RightUp", 1, 3);
        control.RightPlayTargetPoint = Make("RightTarget", 0.5f, 3);
        control.RightArcher = Make("RightArcher", 1.5f, 0);
        control.LeftCenterPoint = Make("LeftCenter", -1, 0);
        control.LeftPlayUpPoint = Make("LeftUp", -1, 3);
        control.LeftPlayTargetPoint = Make("LeftTarget", -0.5f, 3);
        control.LeftArcher = Make("LeftArcher", -1.5f, 0);
        Trail<RightTrialColorChange>("RightTrail", 1, null).AddComponent<CellMoveTarget>().Target = control.RightCenterPoint;
        Trail<LeftTrialColorChange>("LeftTrail", -1, null).AddComponent<CellMoveTarget>().Target = control.LeftCenterPoint;
        Show();
        Recolorers = new dynamic[] { RightTrialColorChange.Instance, LeftTrialColorChange.Instance };
    }

    public static void Shop()
    {
        Load();
        var shop = Make("ShopTrail", 0, 0).AddComponent<ShopTrailController>();
        shop.Speed = 1;
        shop.PointR = Trail<ShopRightTrialColorChange>("PointR", 0.5f, shop.transform).transform;
        shop.PointL = Trail<ShopLeftTrialColorChange>("PointL", -0.5f, shop.transform).transform;
        Make("Item", 3, 0).AddComponent<ShopTrailRot>();
        Make("Pulse", -3, 0).AddComponent<Scale>().mScale = 2;
        var grow = Make("Grow", 0, -2).AddComponent<ScaleOnce>();
        grow.mScale = 2;
        grow.mScaleTime = 1;
        var slide = Make("Slide", 0, 2).AddComponent<MoveTargetOnce>();
        slide.TargetPosition = Make("SlideTarget", 2, 2).transform;
        slide.MoveTime = 1;
        Hideable = new[] { grow.gameObject, slide.gameObject };
        Show();
        Recolorers = new dynamic[] { ShopRightTrialColorChange.Instance, ShopLeftTrialColorChange.Instance };
    }

    public static void Motion()
    {
        Load();
        Control.Speed = 1;
        Control.RotateForward = false;
        var control = Make("Control", 0, 0).AddComponent<Control>();
        control.TargetPosition = Make("Target", 2, 4);
        control.TargetPosition.transform.rotation = Quaternion.Euler(0, 0, 30);
        control.DriveGameObjectPositionl = Make("Drive", 0, 0);
        Make("Rise", 4, 0).AddComponent<Acceleration>();
        Make("Drift", 6, 0).AddComponent<MoveX>();
        var curve = Make("Arc", 0, 0).AddComponent<MoveCurve>();
        curve.t1 = Make("T1", -2, 0);
        curve.t2 = Make("T2", 2, 0);
        Make("SlideRight", 0, -3).AddComponent<MoveRight>().TargetPosition = Make("SlideRightTarget", 3, -3).transform;
        Show();
    }

    // Words: Fire1, A, Escape (held), touch, ready, reset, color=R,G,B, defeat, hide, show.
    public static void Step(string line)
    {
        var held = new List<string>();
        int touches = 0;
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            if (word == "Fire1" || word == "A" || word == "Escape") held.Add(word);
            else if (word == "touch") touches = 1;
            else if (word == "ready") GameDate.GameReady = true;
            else if (word == "reset") GameControler.Instance?.ResetPoint();
            else if (word == "defeat") Array.ForEach(Recolorers, r => r.ChangeDefeat());
            else if (word == "hide" || word == "show") Array.ForEach(Hideable, o => o.SetActive(word == "show"));
            else if (word.StartsWith("color="))
            {
                var rgb = Array.ConvertAll(word.Substring(6).Split(','), s => float.Parse(s, CultureInfo.InvariantCulture));
                Array.ForEach(Recolorers, r => r.ChangeColor(new Color(rgb[0], rgb[1], rgb[2])));
            }
            else Console.Error.WriteLine("unknown word, skipped: " + word);
        }
        Player.Frame(1 / 60f, touches, held.ToArray());
    }

    static void Load()
    {
        Player.Clear();
        Objects.Clear();
        Recolorers = new dynamic[0];
        Hideable = new GameObject[0];
    }

    // Made inactive, so that fields are set before Awake and OnEnable run, as a scene load does.
    static GameObject Make(string name, float x, float y, float z = 0, Transform parent = null)
    {
        var o = new GameObject(name);
        o.SetActive(false);
        o.transform.parent = parent;
        o.transform.localPosition = new Vector3(x, y, z);
        Objects.Add(o);
        return o;
    }

    static GameObject Trail<T>(string name, float x, Transform parent) where T : Component, new()
    {
        var trail = Make(name, x, 0, 1, parent);
        dynamic recolor = trail.AddComponent<T>();
        recolor.DefeatMaterial = trail.AddComponent<TrailRenderer>().material = new Material { name = "Default" };
        recolor.ColoreMaterial = new Material { name = "Colour" };
        return trail;
    }

    static void Show()
    {
        Objects.ForEach(o => o.SetActive(true));
    }
}

public static class Program
{
    public static int Main(string[] args)
    {
        var scenes = new Dictionary<string, Action> { ["game"] = Scenes.Game, ["shop"] = Scenes.Shop, ["motion"] = Scenes.Motion };
        if (args.Length != 1 || !scenes.TryGetValue(args[0], out var load))
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- game|shop|motion");
            return 1;
        }
        load();
        for (int frame = 1; Console.ReadLine() is string line; frame++)
        {
            Console.WriteLine("frame " + frame);
            Scenes.Step(line);
            foreach (var o in Scenes.Objects)
            {
                var t = o.transform;
                var trail = o.GetComponent<TrailRenderer>();
                Console.WriteLine($"  {o.name}{(o.activeSelf ? "" : " (hidden)")}: position {t.position} rotation {t.rotation} scale {t.localScale}"
                    + (trail == null ? "" : $" trail {trail.material.name} {trail.startColor} {trail.endColor}"));
            }
            if (Player.Quitting)
            {
                Console.WriteLine("the game quit");
                return 0;
            }
        }
        Console.WriteLine("end of input");
        return 0;
    }
}
