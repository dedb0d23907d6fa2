/*
 * Scenes adds the window inactive; StartMainMenu reactivates the last-constructed instance.
 */
using UnityEngine;

public class MainMenuWindow : MonoBehaviour
{
    static MainMenuWindow instance;

    public MainMenuWindow()
    {
        instance = this;
    }

    public static void StartMainMenu()
    {
        instance.gameObject.SetActive(true);
    }
}
