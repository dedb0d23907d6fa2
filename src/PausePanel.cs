using UnityEngine;

public class PausePanel : Singleton<PausePanel>
{
    public GameObject pauseGO;

    public PausePanel()
    {
        Instance = this;
    }

    void Awake()
    {
        ApplicationEvents.OnFinishLoad.Subscribe(OnFinishLoad);
    }

    /// <summary>
    /// The loading screen froze game time. It runs again unless the pause panel is open.
    /// </summary>
    void OnFinishLoad()
    {
        if (!pauseGO.activeInHierarchy)
        {
            Time.timeScale = 1.0f;
        }
    }
}
