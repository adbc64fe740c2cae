// The stand-in for Unity's scene loading.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public record struct Scene(int buildIndex);
public static class SceneManager
{
    // How each scene is built; the start registers them.
    public static Dictionary<int, Action> builds = new();
    static Scene active;
    public static Scene GetActiveScene() => active;
    public static void LoadScene(int index)
    {
        if (!builds.TryGetValue(index, out var build))
        {
            Debug.Log("No scene " + index + " in the build");
            return;
        }
        GameObject.all.Clear();
        Engine.routines.Clear();
        active = new Scene(index);
        build();
    }
}
