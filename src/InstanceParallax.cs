/*
 * Creates a parallax background for each map object typed "parallax…". It uses the prefab whose
 * name equals the object's name, with entry 0 as the default. It targets the player's camera and
 * is bounded by the object's rectangle.
 */
using System;
using TMX;
using UnityEngine;
using UnityEngine.UI;

public class InstanceParallax : MonoBehaviour, ItmxObject
{
    public CameraBG[] lParallax;

    #region - public -
    public bool onTmxObject(InstanceManager manager, Transform parent, TMX.Object oData)
    {
        if (oData.type == null || !oData.type.StartsWith("parallax")) return false;

        CameraBG instPref = lParallax[0];
        for (int k = 0; k < lParallax.Length; k++)
        {
            if (oData.name.Equals(lParallax[k].name))
                instPref = lParallax[k];
        }

        CameraBG instance = Instantiate(instPref, parent);
        instance.target = manager.player.GetComponent<Player>().camera.transform;

        instance.min.Set(oData.x, oData.y - oData.height);
        instance.max.Set(oData.x + oData.width, oData.y);
        instance.mov.Set(8f, 2f);

        // A type of "parallax.4x1" yields mov (4, 1). If a value fails to parse it becomes 0,
        // because TryParse writes 0 on failure.
        string[] vProp = oData.type.Split('.', 2);
        string[] valprop = vProp[1].Split('x');
        float.TryParse(valprop[0], out instance.mov.x);
        float.TryParse(valprop[1], out instance.mov.y);

        return true;
    }
    #endregion
}
