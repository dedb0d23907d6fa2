/*
 * Hooks the instance HandleLog to Unity's log event in Awake and unhooks it in OnDestroy. The
 * static HandleLog writes through Debug.Log and then forwards to the instance when one exists.
 */
using UnityEngine;

public class LogOutputHandler : MonoBehaviour {
    public static LogOutputHandler instance = null;
    bool canLog = true;
    static string message = string.Empty;
    string level = string.Empty;

    void Awake()
    {
        instance = this;
        Application.logMessageReceived += HandleLog;
    }

    void OnDestroy()
    {
        Application.logMessageReceived -= HandleLog;
    }

    public void HandleLog(string logString, string stackTrace, LogType type)
    {
    }

    /// <summary>
    /// type defaults to Exception, so a call with only a string is forwarded as an exception-level
    /// entry.
    /// </summary>
    public static void HandleLog(string logString, LogType type = LogType.Exception)
    {
        Debug.Log(logString);
        if (instance != null)
        {
            instance.HandleLog(logString, string.Empty, type);
        }
    }

    public static void SendMessage()
    {
        if (instance != null)
        {
            message = string.Empty;
        }
    }


    public static void AddToNextMessage(string logstring)
    {
    }
}
