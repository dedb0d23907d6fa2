using UnityEngine;

/// <summary>
/// May be absent from the scene. No special action is set up in this project.
/// </summary>
public class SpecialActionsController : MonoBehaviour
{
    public static SpecialActionsController Instance;

    public SpecialActionsController()
    {
        Instance = this;
    }

    public void OnFullFinishCompleted()
    {
    }
}
