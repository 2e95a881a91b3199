using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static progress for the current map. lEvents holds saved ids, and lNewEvents holds ids added
/// since the last save or reload.
/// </summary>
public class SavePoint
{
    static string mapId = string.Empty;
    public static uint statueId;
    public static Vector3 statuePos;
    public static int numLifes;
    public static int key;
    public static int numCaps;
    static int savedCaps;
    static List<uint> lEvents = new List<uint>();
    static List<uint> lNewEvents = new List<uint>();

    #region - public -
    /// <summary>
    /// A new map resets everything. The same map, as on a reload, drops unsaved events and caps.
    /// StatsCurrent.init gets true when no statue was reached.
    /// </summary>
    public static void init(string mapId)
    {
        if (SavePoint.mapId != mapId)
        {
            SavePoint.mapId = mapId;
            statueId = 0;
            numLifes = 0;
            key = 0;
            numCaps = 0;
            savedCaps = 0;
            lEvents.Clear();
            lNewEvents.Clear();
            StatsCurrent.init(true);
        }
        else if (SavePoint.mapId == mapId)
        {
            lNewEvents.Clear();
            numCaps = savedCaps;
            StatsCurrent.init(statueId == 0);
        }
    }

    /// <summary>
    /// Moves pending events into the saved list and keeps numCaps for a reload.
    /// </summary>
    public static void save(uint statueId, int lifes, int key)
    {
        SavePoint.statueId = statueId;
        SavePoint.numLifes = lifes;
        SavePoint.key = key;
        savedCaps = numCaps;
        // save events
        lEvents.AddRange(lNewEvents);
        lNewEvents.Clear();
    }

    /// <summary>
    /// True when nothing was recorded since the last save or reload.
    /// </summary>
    public static bool wasSaved { get { return lNewEvents.Count == 0; } }

    public static void addEvent(uint id, uint slot = 0)
    {
        // Id 0 is never recorded or matched.
        if (id == 0) return;
        // id + slot can equal another object's id, e.g. id 10 slot 4 equals id 14. uint addition
        // wraps on overflow.
        lNewEvents.Add(id + slot);
    }
    public static void addPermanentEvent(uint id, uint slot = 0)
    {
        if (id == 0) return;
        lEvents.Add(id + slot);
    }

    public static bool contains(uint id, uint slot = 0)
    {
        if (id == 0) return false;
        return lEvents.Contains(id + slot);
    }

    #endregion

}
