using UnityEngine;

namespace MVP{
    /// <summary>
    /// Each method ignores its arguments, so nothing is written.
    /// </summary>
    public static class Log {

        public static void Info(object sender, string message)
        {
        }

        public static void Warning(object sender, string message)
        {
        }

        public static void Error(object sender, string message)
        {
        }

    }
}
