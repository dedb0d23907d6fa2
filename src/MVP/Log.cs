using UnityEngine;

namespace MVP{
    /// <summary>
    /// Each method works out the sender's type name, or "none", and then throws it away, so nothing
    /// is written.
    /// </summary>
    public static class Log {

        public static void Info(object sender, string message)
        {
            string name = sender != null ? sender.GetType().Name : "none";
        }

        public static void Warning(object sender, string message)
        {
            string name = sender != null ? sender.GetType().Name : "none";
        }

        public static void Error(object sender, string message)
        {
            string name = sender != null ? sender.GetType().Name : "none";
        }

    }
}
