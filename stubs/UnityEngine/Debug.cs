// Stand-in for UnityEngine.Debug: writes log lines to the console (errors prefixed).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine(Text(message));
        public static void LogError(object message) => Console.Out.WriteLine("Error: " + Text(message));

        static string Text(object message) => message?.ToString() ?? "Null";
    }
}
