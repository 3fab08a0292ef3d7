// The host's part of the scenes: Unity builds each scene from its (engine) scene file; here the objects that the
// scripts of each scene look up are built in code, wired as the inspector would.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static bool ended;

    /// <summary>
    /// Destroys the objects of the scene before and builds the named one.
    /// </summary>
    public static void Load(string name)
    {
        Console.WriteLine("[scene] " + name);
        Host.DestroyAll();
        switch (name)
        {
            case "01_Title": Title(); break;
            case "02_InGame": InGame(); break;
            case "10_Opening":
                // The opening is engine content (no scripts of the project); when it ends it loads the game.
                Console.WriteLine("[scene] 10_Opening plays, then hands on to 02_InGame");
                Load("02_InGame");
                break;
            case "11_Ending":
                Console.WriteLine("[scene] 11_Ending plays; the run ends");
                ended = true;
                break;
            default: throw new ArgumentException("unknown scene " + name);
        }
    }

    static void Title()
    {
        GameObject title = new GameObject("Title");
        title.AddComponent<TitleButtonClick>().startButton = new GameObject("StartButton");
    }

    static GameObject Panel(Transform canvas, string name)
    {
        GameObject panel = new GameObject(name);
        panel.transform.SetParent(canvas);
        panel.AddComponent<Image>().rect = new Rect(40, 200, 560, 600);
        panel.SetActive(false);
        return panel;
    }

    static void InGame()
    {
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        // Centred on the party's first tiles (50..52), one world unit a screen pixel.
        camera.transform.position = new Vector3(51 * 16, 51 * 16, -10);

        new GameObject("UI Root") { tag = "UIRoot" };

        GameObject canvas = new GameObject("Canvas") { tag = "Canvas" };
        canvas.AddComponent<GraphicRaycaster>();
        GameObject gold = new GameObject("Gold");
        gold.transform.SetParent(canvas.transform);
        Text goldText = gold.AddComponent<Text>();
        goldText.rect = new Rect(0, 920, 200, 40);

        Transform c = canvas.transform;
        GameObject quitPanel = Panel(c, "QuitPanel"), equipPanel = Panel(c, "EquipPanel"), stagePanel = Panel(c, "StagePanel");
        GameObject jobPanel = Panel(c, "JobPanel"), skillPanel = Panel(c, "SkillPanel"), runePanel = Panel(c, "RunePanel");

        GameObject managers = new GameObject("Managers");
        SkillManagerNew skill = managers.AddComponent<SkillManagerNew>();
        skill.panel = skillPanel;
        EquipmentManager equip = managers.AddComponent<EquipmentManager>();
        equip.panel = equipPanel;
        StageManager stage = managers.AddComponent<StageManager>();
        stage.panel = stagePanel;
        JobUpgradeManager job = managers.AddComponent<JobUpgradeManager>();
        job.panel = jobPanel;
        RuneManager rune = managers.AddComponent<RuneManager>();
        rune.panel = runePanel;

        TouchManager touch = new GameObject("TouchManager").AddComponent<TouchManager>();
        touch.QuitPanel = quitPanel;
        touch.EquipPanel = equipPanel;
        touch.StagePanel = stagePanel;
        touch.JobPanel = jobPanel;
        touch.SkillPanel = skillPanel;
        touch.RunePanel = runePanel;
        touch.gold = goldText;
        touch.skill = skill;
        touch.equip = equip;
        touch.stage = stage;
        touch.job = job;
        touch.rune = rune;

        new GameObject("GameController").AddComponent<GameController>();
    }
}
