using UnityEngine;

/// <summary>
/// A component with one live instance. Each subclass sets Instance in its constructor.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance { get; protected set; }
}
