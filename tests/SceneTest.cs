using System;
using UnityEngine;
using Xunit;

// The engine's scene and the game's singletons are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds objects the way Unity loads a scene and clears the scene after each test.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected static GameObject Inactive(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    protected static void Frames(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++) PlayerLoop.Frame(deltaTime);
    }

    public void Dispose()
    {
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>()) UnityEngine.Object.Destroy(go);
        PlayerLoop.Frame(0f);
    }
}
