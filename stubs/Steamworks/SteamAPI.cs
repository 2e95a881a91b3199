// Stand-in for the Steam client API (not its code): SteamAPI, start and stop of the client and the queue of pending callbacks.
using System;
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamAPI
    {
        static readonly List<Action> pending = new List<Action>();

        public static bool Init() { return true; }

        // Delivers what was queued before this call; callbacks queued by the handlers wait for the next one.
        public static void RunCallbacks()
        {
            Action[] now = pending.ToArray();
            pending.Clear();
            foreach (Action a in now) a();
        }

        public static void Shutdown() { pending.Clear(); }

        internal static void post<T>(T param) where T : struct { pending.Add(() => Callback<T>.dispatch(param)); }
    }
}
