using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the engine, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the example does: boots from BootScene and taps objects by name, with the
/// save kept in a folder of the test run's own.
/// </summary>
public static class Play
{
    public static readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);

    // A fresh start of the program: the game's static state as at launch, then BootScene.
    public static void Boot(string lang = "ja_JP.UTF-8", bool wipeSave = true)
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", SaveFolder);
        Environment.SetEnvironmentVariable("LANG", lang);
        if (wipeSave)
        {
            PlayerPrefs.DeleteAll();
        }
        Initializer.isInitialized = false;
        UserData.selectedItem = 0;
        UserData.isDetail = false;
        UserData.isDetail2 = false;
        UserData.nowRoomNumber = 0;
        GameManager.isPushReload = false;
        BlackOutController.isBlackOuting = false;
        GameAdManager.watchVideo = false;
        Engine.Start("BootScene");
        Engine.Run(3f);
    }

    // A saved game past the tutorial, opened with the title's Continue, with these flags set and
    // these items in the bag from slot 1: room 1 in stage 1, another room in stage 2, kept as the
    // hint screen's Back keeps it.
    public static GameManager Continue(int room = 1, string[] flags = null, int[] items = null, string lang = "ja_JP.UTF-8")
    {
        Boot(lang);
        UserData.SetFlag("GameStart");
        UserData.SetFlag("TutorialFinish");
        foreach (string flag in flags ?? new string[0])
        {
            UserData.SetFlag(flag);
        }
        items = items ?? new int[0];
        for (int i = 0; i < items.Length; i++)
        {
            UserData.SetItemNumber(i + 1, items[i]);
        }
        UserData.SetInt("ItemCount", items.Length);
        if (room > 1)
        {
            UserData.SetInt("nowStageNumber", 2);
            UserData.SetFlag("IsHint");
            UserData.nowRoomNumber = room;
        }
        Tap("ButtonContinue");
        return GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    public static void Tap(string target)
    {
        Assert.True(Engine.Tap(target), "nothing to tap named " + target);
        Engine.Run(3f);
    }

    public static void Taps(params string[] targets)
    {
        foreach (string target in targets)
        {
            Tap(target);
        }
    }

    // The tap text on show, with or without its speaker icon.
    public static string Said()
    {
        return !Shown("TextArea") ? null : Shown("IconText") ? Text("IText") : Text("NText");
    }

    public static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    public static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<TMPro.TextMeshProUGUI>().text;
    }

    public static bool Printed(string line)
    {
        return Engine.Output.Contains(line);
    }

    public static void Forget()
    {
        Engine.Output.Clear();
    }
}
