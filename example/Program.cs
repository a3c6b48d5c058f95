// The host's part, what Unity would do for this game and no more: sets the save folder, registers the
// prefabs the game opens, builds the scene objects, runs frames for a few seconds of host time, then
// asks the game to quit as the platform would.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>The save folder is the first argument, else the working directory.</summary>
    public static void Main(string[] args)
    {
        Application.persistentDataPath = args.Length > 0 ? args[0] : Environment.CurrentDirectory;
        BuildScene();
        Host.Run(0.02f, 3);
        SanGuoSDK.Ins.Quit();
        Console.WriteLine("saved to " + Path.Combine(Application.persistentDataPath, "save.json"));
    }

    /// <summary>The prefabs under an inactive holder, as assets outside the scene; then the scene, SanGuo first.</summary>
    public static void BuildScene()
    {
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);

        GameObject embattle = Prefab(prefabs, "POPEmbattle");
        Child(embattle, "Bg");
        Child(embattle, "Close").AddComponent<Button>();
        GameObject panel = Child(embattle, "Panel");
        Child(panel, "Hero").AddComponent<Image>();
        Child(Child(Child(Child(panel, "Scroll"), "Viewport"), "Content"), "Line").AddComponent<Text>();
        embattle.AddComponent<POPEmbattle>();

        GameObject hint = Prefab(prefabs, "POPHint");
        hint.AddComponent<CanvasGroup>();
        Child(hint, "Text").AddComponent<Text>();
        hint.AddComponent<POPHint>();

        GameObject buff = Prefab(prefabs, "POPBuff");
        Child(buff, "Name").AddComponent<Text>();
        Child(buff, "Info").AddComponent<Text>();
        buff.AddComponent<POPBuff>();

        Prefab(prefabs, "POPOffLine").AddComponent<POPOffLine>();

        new GameObject("SanGuo").AddComponent<SanGuo>();
        GameObject sdk = new GameObject("SDK");
        sdk.AddComponent<SanGuoSDK>();
        sdk.AddComponent<SanGuoStatistics>();

        GameObject ui = new GameObject("UIManager");
        ui.AddComponent<UIManager>().SWText = Child(ui, "SW").AddComponent<Text>();

        GameObject home = new GameObject("UIHome");
        UIHome uiHome = home.AddComponent<UIHome>();
        uiHome.dian_RW = Badge(home, "dian_RW");
        uiHome.dian_ZJHD = Badge(home, "dian_ZJHD");

        GameObject quest = new GameObject("UIQuest");
        UIQuest uiQuest = quest.AddComponent<UIQuest>();
        uiQuest.dian = Badge(quest, "dian");
        Child(quest, "Title");
        Child(quest, "List");
        Child(quest, "Close");
        GameObject info = Child(quest, "Info");
        Child(info, "Bg");
        Child(info, "Text").AddComponent<Text>();

        GameObject timeLimit = new GameObject("UITimeLimitQuset");
        for (int i = 0; i < Const.TimeLimitQusetInfo.Length; i++)
        {
            Child(timeLimit, "Row" + i).AddComponent<Text>();
        }
        timeLimit.AddComponent<UITimeLimitQuset>();

        GameObject lineup = new GameObject("UIEmbattle");
        for (int i = 0; i < 6; i++)
        {
            GameObject slot = Child(lineup, "Slot" + i);
            slot.AddComponent<Ranks>();
            slot.AddComponent<Button>();
            slot.AddComponent<HeroZhen>();
        }
        lineup.AddComponent<UIEmbattle>();
    }

    static GameObject Prefab(GameObject holder, string name)
    {
        GameObject prefab = Child(holder, name);
        Resources.Add("UI/" + name, prefab);
        return prefab;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static GameObject Badge(GameObject parent, string name)
    {
        GameObject badge = Child(parent, name);
        badge.SetActive(false);
        return badge;
    }
}
