using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and no loaded game, since the engine's loop and the game's
/// statics are shared.
/// </summary>
public abstract class Scene : IDisposable
{
    protected Scene()
    {
        Frames.Clear();
        GameMain.instance = null;
    }

    public virtual void Dispose()
    {
        Frames.Clear();
        GameMain.instance = null;
    }

    /// <summary>
    /// Adds a script the way a loaded scene does: its inspector values are set before Awake.
    /// </summary>
    protected static T Add<T>(Action<T> inspector = null, string name = "Object") where T : MonoBehaviour, new()
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        T script = go.AddComponent<T>();
        inspector?.Invoke(script);
        go.SetActive(true);
        return script;
    }
}
