// Stand-in for UnityCommon.Logger: logging helpers writing through Debug to the console.
using UnityEngine;

namespace UnityCommon
{
    public static class Logger
    {
        public static void LogError(object message) => Debug.LogError(message);
    }
}
