// Stands in for Unity's scene manager.
using System;

namespace UnityEngine.SceneManagement;

public record Scene(string name, int buildIndex);

public static class SceneManager
{
    // The example's scenes, in build order.
    public static (string name, Action build)[] scenes;
    internal static Scene kept = new("DontDestroyOnLoad", -1);
    static Scene active;

    public static Scene GetActiveScene() => active;

    public static void LoadScene(string sceneName)
    {
        // Swaps scenes at once; Unity loads on the next frame.
        GameObject.all.RemoveAll(o => o.scene != kept);
        int index = Array.FindIndex(scenes, s => s.name == sceneName);
        active = new(sceneName, index);
        scenes[index].build();
    }
}
