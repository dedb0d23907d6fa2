using UnityEngine;

public class ComicsController : MonoBehaviour
{
    static ComicsController instance;

    public ComicsController()
    {
        instance = this;
    }

    /// <summary>
    /// Whether a comic is showing.
    /// </summary>
    public static bool IsComicsActive()
    {
        return instance != null && instance.gameObject.activeInHierarchy;
    }
}
