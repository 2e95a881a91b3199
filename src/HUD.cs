/*
 * Shows hearts, coin count, collected caps and the key, plus a brief screen flash. Update runs
 * only while the caps panel animates: setCaps restarts the clock and enables it, Update slides the
 * panel along capCurve, and it disables itself after four seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class HUD : MonoBehaviour
{
    [Header("Hearts")]
    public Image[] hearts;
    public Sprite yes;
    public Sprite no;

    [Header("Coins")]
    public GameObject objCoins;
    public Text textCoins;

    [Header("Caps")]
    public RectTransform objCaps;
    public Image[] caps;
    public Sprite capYes;
    public Sprite capNo;
    public AnimationCurve capCurve;

    [Header("Key")]
    public Image key;
    public Sprite keyYes;
    public Sprite keyNo;



    [Header("References")]
    public GameObject objFlash;



    private float _tAddCap;
    /// <summary>
    /// The setter stores a start time and the getter returns the seconds elapsed since it, so
    /// assigning 0 restarts the count.
    /// </summary>
    public float tAddCap
    {
        get
        { return Time.time - _tAddCap; }
        set
        { _tAddCap = Time.time + value; }
    }



    void Start()
    {
        objCaps.anchoredPosition = Vector2.down * 50;
        enabled = false;
    }
    void Update()
    {
        // The curve value lerps the panel's height from -50, the hidden position set in Start, up
        // to 12.
        objCaps.anchoredPosition = Vector2.up * Mathf.Lerp(-50, 12, capCurve.Evaluate(tAddCap));
        if(tAddCap > 4)
        { enabled = false; }
    }



    public void setHeart(int num)
    {
        for(int i = 0; i < hearts.Length; i++)
        {
            // Hearts with an index below num show yes, so num 2 with three hearts gives yes, yes,
            // no.
            if (i + 1 <= num)
            { hearts[i].sprite = yes; }
            else
            { hearts[i].sprite = no; }
        }
    }
    public void setCoin(int num)
    {
        textCoins.text = num + "x";
    }
    public void setCaps(int num)
    {
        tAddCap = 0;
        enabled = true;
        for (int i = 0; i < caps.Length; i++)
        {
            if (i + 1 <= num)
            { caps[i].sprite = capYes; }
            else
            { caps[i].sprite = capNo; }
        }
    }
    public void setKey(int num)
    {
        // A negative num hides the key, 0 and 1 choose the sprite, and other values leave the
        // sprite unchanged.
        key.gameObject.SetActive(num >= 0);
 
        if (num == 0)
        { key.sprite = keyNo; }
        else if (num == 1)
        { key.sprite = keyYes; }
    }

    public void flash()
    { StartCoroutine(flash2()); }
    IEnumerator flash2()
    {
        objFlash.SetActive(true);
        yield return null;
        yield return null;
        objFlash.SetActive(false);
    }
}
