/*
 * Test base that loads scene 0 on construction, adds objects holding components and runs
 * 0.5-second frames. Parallel runs are off because the engine's object and input state is static.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the engine's part on a fresh scene.
public abstract class Scene
{
    protected Scene() => SceneManager.LoadScene(0);

    protected static T Add<T>(string tag = null) where T : Component, new() => new GameObject("") { tag = tag }.AddComponent<T>();

    protected static T With<T>(Component c) where T : Component, new() => c.gameObject.AddComponent<T>();

    protected static void Run(int frames)
    {
        for(int i = 0; i < frames; i++) Engine.Frame(0.5f);
    }
}
