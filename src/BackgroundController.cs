using UnityEngine;

/// <summary>
/// Colours the background sprite beside it for the location that is loading.
/// </summary>
public class BackgroundController : MonoBehaviour
{
    public static bool bgLoaded;

    void Awake()
    {
        ApplicationEvents.InitByLocation.Subscribe(SetBackground);
    }

    void SetBackground()
    {
        GetComponent<SpriteRenderer>().color = LevelController.currentLevelData.graphicPack.BgColor;
        bgLoaded = true;
    }
}
