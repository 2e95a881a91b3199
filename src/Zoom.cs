using UnityEngine;

public class Zoom : MonoBehaviour
{
    public Camera[] vCamera;
    
    public float zoom = 2;

    public const float PPU = 32; // (Pixels Por Unidade), baseado no tamanho do sprite

    [ContextMenu("Zoom")]
    public void Awake()
    {
        // Half the screen height in units; at 720 px, 720 / 32 / 2 / 2 = 5.625, so one sprite
        // pixel covers two screen pixels.
        float size = Screen.height / PPU / 2 / zoom;

        foreach(Camera cam in vCamera)
        {
            cam.orthographicSize = size;
        }
    }
}
