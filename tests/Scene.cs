using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene and plays the engine's part: it builds objects, runs frames and sends messages.
/// </summary>
public abstract class Scene
{
    protected Scene() => SceneManager.LoadScene(0);

    protected static T Add<T>(string tag = null) where T : Component, new() => new GameObject(typeof(T).Name) { tag = tag }.AddComponent<T>();

    protected static T With<T>(Component c) where T : Component, new() => c.gameObject.AddComponent<T>();

    protected static void Run(int frames, float deltaTime = 0.5f)
    {
        for(int i = 0; i < frames; i++) Engine.Frame(deltaTime);
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        for(int i = 0; i < 3; i++) Assert.Equal(expected[i], actual[i], 3);
    }
}
