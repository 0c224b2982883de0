using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh world and an empty prefs file, and builds its objects the way a
/// scene holds them: fields set first, then the object made active.
/// </summary>
public abstract class World : IDisposable
{
    protected World()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "tests.prefs");
        PlayerPrefs.DeleteAll();
        Engine.Reset();
        Preferences.Instance.Reset();
    }

    public void Dispose() => Engine.Reset();

    /// <summary>An inactive object; Activate wakes it once its fields are set.</summary>
    protected static GameObject Obj(string name = "obj", GameObject parent = null, string tag = null)
    {
        var g = new GameObject(name);
        g.SetActive(false);
        if (parent != null) g.transform.SetParent(parent.transform);
        if (tag != null) g.tag = tag;
        return g;
    }

    protected static T Add<T>(GameObject g, Action<T> set = null) where T : Component
    {
        T c = g.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    protected static T Activate<T>(T c) where T : Component
    {
        c.gameObject.SetActive(true);
        return c;
    }

    protected static T Make<T>(Action<T> set) where T : Component => Activate(Add(Obj(), set));

    protected static T Ui<T>(string name = "ui") where T : Component => Activate(Add<T>(Obj(name)));

    protected static void Frames(float seconds) => Engine.Run(seconds);
}
