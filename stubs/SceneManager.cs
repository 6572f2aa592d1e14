// Stand-in for the Unity engine: its scene manager.
namespace UnityEngine.SceneManagement;

public enum LoadSceneMode { Single, Additive }

// Scenes load at the end of the frame.
public static class SceneManager
{
    public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Engine.requests.Add((sceneName, mode));
}
