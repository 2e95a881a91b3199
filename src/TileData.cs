/*
 * Per-tile data for handlers. unicId packs id, column and row, so id 2, i 3, j 4 gives 20030040.
 */
using UnityEngine;

public class TileData
{
    public uint id;
    public int i;
    public int j;
    public TMX.Layer layer;
    public Transform parent;
    public Vector3 pos;
    public Sprite tile;

    public uint unicId
    {
        get
        { return id * 10000000 + (uint)(i * 10000) + (uint)(j * 10); }
    }
}
