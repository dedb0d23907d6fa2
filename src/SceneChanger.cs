using UnityEngine;

public class SceneChanger : MonoBehaviour
{
    public static SceneChanger instance;

    public SceneChanger()
    {
        instance = this;
    }

    /// <summary>
    /// Back to the loading screen, whose Start shows it and loads the current level into Main.
    /// </summary>
    public void GoToLoadinScene()
    {
        LoadingScreen.FIRSTLOAD = false;
        LoadingScreen.instance.Start();
    }
}
