using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine: no saved prefs, timeScale 1, no scene loaded, no input and
/// no AdColony listeners left by an earlier test. The helpers build objects as a scene would.
/// </summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Time.time = 0;
        Application.loadedLevel = -1;
        Application.loadedLevelName = "";
        RenderSettings.skybox = null;
        Input.axes.Clear();
        Input.keysDown.Clear();
        foreach (FieldInfo listeners in typeof(AdColony.Ads).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
            listeners.SetValue(null, null);
    }

    protected static T Add<T>(string name = "Object") where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    protected static GameObject Off(string name)
    {
        GameObject obj = new GameObject(name);
        obj.SetActive(false);
        return obj;
    }

    protected static GameObject[] Objects(int count, bool active)
    {
        GameObject[] objects = new GameObject[count];
        for (int i = 0; i < count; i++)
            objects[i] = active ? new GameObject("Object" + i) : Off("Object" + i);
        return objects;
    }

    protected static bool[] Active(GameObject[] objects)
    {
        return objects.Select(o => o.activeSelf).ToArray();
    }

    /// <summary>What the engine logged while the action ran: links opened, Quit, objects spawned.</summary>
    protected static string Logged(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }
}
