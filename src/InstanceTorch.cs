/*
 * Torch placed from a map tile or from a tile object; the object path copies the object's scale,
 * rotation and flips. A torch inside a hide area turns off its own vActive objects and adds them
 * to that area's vActive, so they appear when the area opens. When the player touches the torch,
 * its collider is disabled and its vActive objects turn on.
 */
using System;
using System.Collections.Generic;
using TMX;
using UnityEngine;

public class InstanceTorch : MonoBehaviour, ITmxTile, ItmxObject
{

    public Sprite tile;
    public Vector3 offset;
    public Sprite[] ignoreTiles;

    [Header("Torch")]
    public SpriteRenderer render;
    public GameObject[] vActive;

    #region - public -
    public bool onTmxTile(InstanceManager manager, TileData tData)
    {
        if (tile == tData.tile)
        {
            InstanceTorch instance = Instantiate(this, tData.pos + offset, Quaternion.identity, tData.parent);
            instance.onInstantiate(manager.instanceMap);
            return true;
        }
        return InstanceTile.listIgnore(ignoreTiles, tData.tile);
    }

    public bool onTmxObject(InstanceManager manager, Transform parent, TMX.Object oData)
    {
        if (tile == oData.tile)
        {
            InstanceTorch instance = Instantiate(this, oData.pos + offset, Quaternion.identity, parent);
            // A flipped object shifts left by 0.5 units, so x 3 becomes 2.5.
            instance.transform.position -= Vector3.right * (oData.flipX ? 0.5f : 0f);
            instance.transform.localScale = oData.scale;
            instance.transform.Rotate(oData.eulerAngles);
            instance.render.flipX = oData.flipX;
            instance.render.flipY = oData.flipY;
            instance.onInstantiate(manager.instanceMap);
            return true;
        }
        return InstanceTile.listIgnore(ignoreTiles, oData.tile);
    }

    void onInstantiate(InstanceMap map)
    {
        foreach (InstanceHide hide in map.hides)
        {
            Collider2D collider = hide.GetComponent<Collider2D>();
            if (collider.OverlapPoint(transform.position))
            {
                List<GameObject> list = new List<GameObject>(vActive);
                list.ForEach(o =>
                {
                    o.SetActive(false);
                });
                // The torch's objects come first, then the hide's existing ones. Only the first
                // hide that contains the torch is used.
                list.AddRange(hide.vActive);
                hide.vActive = list.ToArray();
                break;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            // Disabling the collider makes this activation one-shot.
            GetComponent<Collider2D>().enabled = false;

            for (int k = 0; k < vActive.Length; k++)
                vActive[k].SetActive(true);
        }
    }
    #endregion
}
