// The stand-in for Unity's scene management (see UnityEngine.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public class Scene { public int buildIndex; }

public static class SceneManager
{
    public static int sceneCountInBuildSettings;
    public static Action<int> levelBuilder;
    internal static List<MonoBehaviour> scripts = new();
    static Scene activeScene;

    public static Scene GetActiveScene() => activeScene;

    /// <summary>
    /// Loads and starts the scripts at once; Unity completes the load in the next frame.
    /// </summary>
    public static void LoadScene(int sceneBuildIndex) {
        scripts.Clear();
        PlayerLoop.invokes.Clear();
        activeScene = new Scene { buildIndex = sceneBuildIndex };
        levelBuilder(sceneBuildIndex);
        scripts.ForEach(script => script.Send("Start"));
    }
}
