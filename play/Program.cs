// play: does Unity's part for the scripts of src/ (see README): builds the scenes the scripts load, runs frames,
// feeds an input file's events and prints Debug.Log lines, scene loads and a text picture of the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    const string Usage = "usage: play [--frames N] [--save DIR] [--input FILE]";

    public static int Main(string[] args)
    {
        int frames = 300;
        string save = "save";
        string inputFile = null;
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--frames": frames = int.Parse(args[++i]); break;
                case "--save": save = args[++i]; break;
                case "--input": inputFile = args[++i]; break;
                default: Console.Error.WriteLine(Usage); return 2;
            }
        }
        Directory.CreateDirectory(save);
        Application.persistentDataPath = Path.GetFullPath(save);
        string[] events = inputFile == null ? new string[0] : File.ReadAllLines(inputFile);
        Run(frames, events);
        return 0;
    }

    /// <summary>
    /// Runs the title and the scenes it leads to for the given number of frames.
    /// </summary>
    public static void Run(int frames, IList<string> events)
    {
        Time.deltaTime = 0.1f;
        Scenes.ended = false;
        Scenes.Load("01_Title");
        int frame;
        for (frame = 0; frame < frames && !Scenes.ended; frame++)
        {
            Input.ClearFrame();
            bool screen = false;
            foreach (string line in events)
            {
                string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length < 2 || f[0].StartsWith("#") || int.Parse(f[0]) != frame) continue;
                screen |= Apply(f);
            }
            Host.RunFrame();
            if (screen) PrintScreen(frame);
            if (Application.quitRequested)
            {
                Console.WriteLine("[quit] Application.Quit at frame " + frame);
                break;
            }
            string scene = SceneManager.requestedScene;
            if (scene != null)
            {
                SceneManager.requestedScene = null;
                Scenes.Load(scene);
            }
        }
        PrintScreen(frame);
    }

    /// <summary>
    /// One input line: "&lt;frame&gt; click x y", "key KeyCode", "button Component.Method [arg]" or "screen".
    /// Returns true for "screen".
    /// </summary>
    static bool Apply(string[] f)
    {
        switch (f[1])
        {
            case "click":
                Input.mousePosition = new Vector3(float.Parse(f[2]), float.Parse(f[3]), 0);
                Input.Press(0);
                return false;
            case "key":
                Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), f[2]));
                return false;
            case "button":
                Press(f[2], f.Length > 3 ? f[3] : null);
                return false;
            case "screen":
                return true;
        }
        throw new ArgumentException("unknown input " + string.Join(" ", f));
    }

    /// <summary>
    /// What a UI button's OnClick does: calls Method on the scene's component of that type, a static method
    /// (System_PlayerInit.StageLoad) or a method of the account (AccountInfo.AutoChange, AccountInfo.JobChange).
    /// Several arguments are separated by commas.
    /// </summary>
    static void Press(string target, string argument)
    {
        string[] parts = target.Split('.');
        Type type = typeof(GameController).Assembly.GetType(parts[0]);
        MethodInfo method = type == null ? null : type.GetMethod(parts[1]);
        object instance = null;
        if (type == typeof(AccountInfo))
            instance = System_PlayerInit.g_AccountInfo;
        else if (method != null && !method.IsStatic)
        {
            MethodInfo find = typeof(GameObject).GetMethod("GetComponent", Type.EmptyTypes).MakeGenericMethod(type);
            instance = Host.LiveObjects.Select(o => find.Invoke(o, null)).FirstOrDefault(c => (Component)c != null);
        }
        if (method == null || (!method.IsStatic && instance == null))
        {
            Console.WriteLine("[button] no " + target + " in the scene");
            return;
        }
        string[] arguments = argument == null ? new string[0] : argument.Split(',');
        object[] values = method.GetParameters()
            .Select((p, i) => Convert.ChangeType(arguments[i], p.ParameterType)).ToArray();
        Console.WriteLine("[button] " + target + (argument == null ? "" : " " + argument));
        method.Invoke(instance, values);
    }

    public static void PrintScreen(int frame)
    {
        Console.WriteLine(Screen(frame));
    }

    /// <summary>
    /// The text picture of the screen: stage, wave, gold, the units on the map and the active labels under the UIRoot.
    /// </summary>
    public static string Screen(int frame)
    {
        AccountInfo account = System_PlayerInit.g_AccountInfo;
        List<string> lines = new List<string>();
        lines.Add("== screen at frame " + frame + " ==");
        lines.Add("stage " + account.StageNumber + "  wave " + account.WaveNumber + "  gold " + account.moneyInfo.Gold);
        foreach (GameEntity e in EntityGenerator.entites.Values.ToList())
        {
            if (!e.isEnabled || !e.hasCharacterStat || !e.hasCharacterType || !e.hasPosition) continue;
            CharacterStatComponent stat = e.characterStat;
            PlayerCharacterInfo player = e.characterType.type == CharacterType.Player ? account.GetUseCharacter(e.GetID()) : null;
            Loader_MonsterInfo monster = player == null ? InGameDataManager.GetMonsterInfo(stat.LoaderID) : null;
            string name = player != null ? player.JobName : monster != null ? monster.Name : "?";
            lines.Add(string.Format("{0,-15} {1,-12} Lv {2,-3} HP {3}/{4}  tile ({5},{6}){7}", e.characterType.type, name,
                stat.Level, (int)stat.MinHP, (int)stat.MaxHP, Mathf.FloorToInt(e.position.value.x / 16 + 0.5f),
                Mathf.FloorToInt(e.position.value.y / 16 + 0.5f), e.isDieCharacter ? "  (down)" : ""));
        }
        GameObject canvas = GameObject.FindGameObjectWithTag("Canvas");
        if (canvas != null)
            lines.Add("open panels: " + string.Join(", ", Host.LiveObjects
                .Where(o => o.activeSelf && o.transform.parent == canvas.transform && o.GetComponent<UnityEngine.UI.Image>() != null)
                .Select(o => o.name)));
        GameObject uiRoot = GameObject.FindGameObjectWithTag("UIRoot");
        if (uiRoot != null)
        {
            foreach (GameObject o in Host.LiveObjects.Where(o => o.activeInHierarchy && o.transform.parent == uiRoot.transform))
            {
                UILabel label = o.GetComponent<UILabel>();
                if (label != null && !string.IsNullOrEmpty(label.text)) lines.Add("label: " + label.text.Replace("\n", " / "));
            }
        }
        return string.Join(Environment.NewLine, lines);
    }
}
