// Replacement for the scene-fade helper (outside code that can't be had): the fade is only drawing,
// so it loads the named scene at once.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Initiate
{
    public static void Fade(string scene, Color color, float speed)
    {
        SceneManager.LoadScene(scene);
    }
}
