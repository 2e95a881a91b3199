/*
 * Hidden area. A map object typed "hide…" becomes a trigger collider listed in the map's hides,
 * and a layer with that same name is then linked to it as layerHide. Placers park objects in
 * vActive while those objects sit inside the area. When the player enters, the sprites of the area
 * and its layer fade along curve and vActive turns on, and at the end the layer is hidden. A hide
 * whose id is already saved opens at once in Start. Otherwise the component starts disabled, so
 * Update does not run.
 */
using System;
using System.Collections.Generic;
using TMX;
using UnityEngine;
using UnityEngine.Events;

public class InstanceHide : MonoBehaviour, ItmxObject, ItmxLayer, IUnicId
{

    public bool bSave = true;
    [HideInInspector]
    public string layerName;

    public uint _unicId;
    public Transform layerHide;
    public BoxCollider2D prefBox;
    public PolygonCollider2D prefPoly;
    public AnimationCurve curve;
    public bool bChest;

    public GameObject[] vActive;
    public UnityEvent onTrigger;

    #region - private -
    Color cor = Color.white;
    SpriteRenderer[] vRender;
    float t;
    #endregion

    #region - public -
    void Start()
    {
        if (SavePoint.contains(unicId))
        {
            onTrigger.Invoke();
            activate();
        }
        else enabled = false;
    }

    public uint unicId { get { return _unicId; } set { _unicId = value; } }

    void Update()
    {
        // t grows by 2 per second, so activate runs about half a second after entry. vRender must
        // be filled before the component is enabled, and OnTriggerEnter2D does that.
        t += Time.deltaTime * 2f;
        cor.a = curve.Evaluate(t);
        for (int k = 0; k < vRender.Length; k++)
            vRender[k].color = cor;
        if (t > 1f)
            activate();
    }

    public bool onTmxObject(InstanceManager manager, Transform parent, TMX.Object oData)
    {
        if (oData.type == null || !oData.type.StartsWith("hide")) return false;

        Collider2D collider = InstanceTable.instantiateCollider(parent, oData, prefBox, prefPoly);
        InstanceHide hide = collider.GetComponent<InstanceHide>();
        hide.bSave = manager.instanceMap.saveHide;
        hide.layerName = oData.type;
        hide.unicId = oData.unicId;

        manager.instanceMap.hides.Add(hide);
        return true;
    }

    public Transform onTmxLayer(InstanceManager obj, Transform parent, Layer lData)
    {
        if (!lData.name.StartsWith("hide")) return null;

        Transform layer = InstanceManager.newObj(lData.name, parent);
        layer.position = new Vector3(lData.offsetx, lData.offsety, InstanceTable.zLayer);
        obj.instanceMap.layers.Add(layer);

        // The hide object must already be in the list. layerName is the object's type, so a layer
        // named "hide2" pairs with an object typed "hide2".
        InstanceHide hide = obj.instanceMap.hides.Find( o => o.layerName.Equals(lData.name));
        hide.layerHide = layer;

        return layer;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            // bChest forces the save even when the map turns saveHide off. Permanent events go
            // straight into the saved list, so they survive a reload of the same map.
            if (bSave || bChest)
                SavePoint.addPermanentEvent(unicId);

            GetComponent<Collider2D>().enabled = false;
            List<SpriteRenderer> list = new List<SpriteRenderer>();
            list.AddRange(GetComponentsInChildren<SpriteRenderer>());
            list.AddRange(layerHide.GetComponentsInChildren<SpriteRenderer>());
            vRender = list.ToArray();
            enabled = true;

            for (int k = 0; k < vActive.Length; k++)
                vActive[k].SetActive(true);

            onTrigger.Invoke();
        }
    }
    #endregion

    #region - private -
    void activate()
    {
        enabled = false;
        GetComponent<Collider2D>().enabled = false;
        layerHide.gameObject.SetActive(false);

        for (int k = 0; k < vActive.Length; k++)
            vActive[k].SetActive(true);
        if (bChest)
            SteamStatsAndAchievements.unlockAchievement(TAchievements.oneSecret);
    }

    public bool tryAndAdd(GameObject obj)
    {
        Collider2D collider = GetComponent<Collider2D>();
        if (collider.OverlapPoint(obj.transform.position))
        {
            // The object is turned off now and turned back on together with the rest of vActive
            // when the area opens.
            List<GameObject> list = new List<GameObject>(vActive);
            list.Add(obj);
            obj.SetActive(false);
            vActive = list.ToArray();
            return true;
        }
        return false;
    }

    #endregion
}
