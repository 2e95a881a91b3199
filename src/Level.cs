/// <summary>
/// One level in a save slot. status: 0 not played, 1 played, 2 played with all 3 caps.
/// </summary>
[System.Serializable]
public struct Level
{
    public int status;
    public int caps;
}
