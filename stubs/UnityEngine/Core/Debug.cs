// Stand-in for the Unity engine (not its code): the console, kept as a list a host can read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        public static List<string> messages = new List<string>();

        public static void Log(object message) { messages.Add("Log: " + message); }
        public static void LogWarning(object message) { messages.Add("Warning: " + message); }
        public static void LogError(object message) { messages.Add("Error: " + message); }
        public static void LogException(Exception exception) { messages.Add("Exception: " + exception); }
    }
}
