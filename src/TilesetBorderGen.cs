/*
 * Editor utility that builds a padded copy of a tileset. Each w by h tile is copied into a (w+2)
 * by (h+2) cell, with its edge rows, edge columns and corner pixels repeated one pixel outward.
 * The result is written as a PNG into the project's Assets folder. Both actions run from the
 * component's context menu.
 */
using UnityEngine;
using System.IO;

public class TilesetBorderGen : MonoBehaviour {

    public Texture2D tileset;
    public int w = 16;
    public int h = 16;

    int tilesW;
    int tilesH;
    Texture2D texture;


    [ContextMenu(  "Gen tilesetBorder.png"  )]
    void gen() {

        // Integer division drops partial tiles: a sheet 100 pixels wide with w=16 gives 6 columns
        // and an output width of 6*18=108.
        tilesW = tileset.width / w;
        tilesH = tileset.height / h;

        texture = new Texture2D((w+2) * tilesW, (h+2) * tilesH, tileset.format, false);

        for ( int x = 0; x < tilesW; x++ ) {

            for ( int y = 0; y < tilesH; y++ ) {

                copy( x * w, y * h, 
                      w, h,
                      1 + x * (w+2), 1 + y * (h+2) );                         // centro
                copy( x * w, y * h, 
                      w, 1, 
                      1 + x * (w+2), 0 + y * (h+2) );                        // arriba

                // Copies the tile's last row (offset h-1) into the cell's final padding row at
                // h+1; with h=16, source row 15 goes to cell row 17.
                copy( x * w, y * h + (h-1),
                      w, 1,
                      1 + x * (w + 2), 0 + y * (h + 2) + (h+1));               // abajo

                copy( x * w, y * h,
                      1, h,
                      0 + x * (w+2), 1 + y * (h+2) );                         // izquierda

                copy( x * w + (w-1), y * h,
                      1, h,
                      0 + x * (w+2) + (w+1), 1 + y * (h+2) );                 // derecha

                copy( x * w, y * h,
                      1, 1,
                      0 + x * (w+2), 0 + y * (h+2) );                         // arriba izquierda


                copy( x * w + (w-1), y * h,
                      1, 1,
                      0 + x * (w + 2) + (w+1), 0 + y * (h + 2) );             // arriba derecha

                copy( x * w, y * h + (h - 1),
                      1, 1,
                      0 + x * (w + 2) , 0 + y * (h + 2) + (h+1) );             // abajo izquierda

                copy( x * w + (w - 1), y * h + (h - 1),
                      1, 1,
                      0 + x * (w + 2) + (w+1), 0 + y * (h + 2) + (h+1) );     // abajo derecha
            }
        }

        File.WriteAllBytes( Application.dataPath + "/tilesetBorder.png" , texture.EncodeToPNG() );
    }

    /// <summary>
    /// The output texture is created with tileset.format because CopyTexture needs compatible
    /// formats. The w and h parameters here hide the fields.
    /// </summary>
    void copy( int x, int y, int w, int h, int x2, int y2 ) {
        Graphics.CopyTexture( tileset, 0,0, x, y, w, h, texture, 0, 0, x2, y2 );
    }

    [ContextMenu("Save screen.png")]
    void screen() {
        // Saves a rendered frame as screen.png in the Assets folder.
        Application.CaptureScreenshot(Application.dataPath + "/screen.png");
    }
}
