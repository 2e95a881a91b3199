/*
 * Two xUnit tests drive the engine's frame loop and its editor context-menu hooks. The first
 * builds a follower camera, a keyed tween and a scale effect inside Engine.Build, steps frames and
 * checks their positions and scales. It then plays the same effects on objects from "map01", using
 * simulated key presses. The second paints a gradient texture and runs the tileset-border and
 * level-button generators by their menu names. It reads the written PNG back with Color32Png and
 * checks every pixel and every generated button; Color32Png relies on the unfiltered row layout
 * that Texture2D.EncodeToPNG writes.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EngineJobsTests
{
    [Fact]
    public void camerasTweensAndScalesRunInTheFrameLoop()
    {
        TestWorld.fresh();
        Transform target = null;
        CameraFollow cam = null;
        TransformKeys keys = null;
        ObjScale scale = null;
        int finished = 0;
        Engine.Build(() =>
        {
            target = new GameObject("hero").transform;
            cam = new GameObject("camera").AddComponent<CameraFollow>();
            cam.target = target;
            cam.distance = 10;
            keys = new GameObject("platform").AddComponent<TransformKeys>();
            keys.p1 = new GameObject("p1").transform;
            keys.p2 = new GameObject("p2").transform;
            keys.p2.position = new Vector3(4, 2, 0);
            keys.onFinish.AddListener(() => finished++);
            // The tween starts disabled; after play() it moves, and after 60 steps it must be
            // disabled again with onFinish called exactly once.
            keys.enabled = false;
            scale = new GameObject("dot").AddComponent<ObjScale>();
        });
        target.position = new Vector3(5, 3, 0);
        keys.play();
        scale.play();
        // play() already sets the scale to zero before any frame has run.
        Assert.Equal(Vector3.zero, scale.transform.localScale);

        Engine.Step();
        // One frame in, the camera x already matches the target's 5, while y and the tween have
        // only begun to move.
        Assert.Equal(5, cam.transform.position.x, 3);
        Assert.InRange(cam.transform.position.y, 0.01f, 2.5f);
        Assert.InRange(keys.transform.position.x, 0.01f, 0.2f);

        // After 61 frames in all, the camera sits at the target's y of 3 and at z = -distance, and
        // the tween rests on p2 (4, 2).
        Engine.Step(60);
        Assert.Equal(3, cam.transform.position.y, 1);
        Assert.Equal(-10, cam.transform.position.z, 1);
        Assert.Equal(4, keys.transform.position.x, 3);
        Assert.Equal(2, keys.transform.position.y, 3);
        Assert.False(keys.enabled);
        Assert.Equal(1, finished);
        Assert.Equal(1, scale.transform.localScale.x, 3);
        Assert.False(scale.enabled);

        // The same effects on the example's objects: the hero's fly, the statue's prompt, the skull's bubble and dots.
        TestWorld.start("map01");
        LocalizationManager.language = "en";
        Transform fly = TestWorld.hero.fly;
        NpcBuy statue = TestWorld.live<NpcBuy>().First();
        TestWorld.hold(60, KeyCode.RightArrow);
        TestWorld.step(20);
        // The fly trails the hero by 0 to 0.5 units on x.
        Assert.InRange(TestWorld.hero.transform.position.x - fly.position.x, 0, .5f);
        // A scale strictly between 1 and 1.2 means the statue's prompt is caught mid-effect.
        Assert.InRange(statue.but.transform.localScale.x, 1.01f, 1.19f);
        TestWorld.press(KeyCode.DownArrow);
        TestWorld.hold(24, KeyCode.RightArrow);
        TestWorld.hold(30, KeyCode.RightArrow, KeyCode.Space);
        TestWorld.step(30);
        TestWorld.hold(8, KeyCode.RightArrow);
        TestWorld.step(20);
        NpcSkull skull = TestWorld.live<NpcSkull>().Single();
        Assert.InRange(skull.obj.transform.localScale.x, .2f, .8f);
        float[] dots = skull.dots.GetComponentsInChildren<SpriteRenderer>().Select(d => d.transform.localScale.x).ToArray();
        // The three dots' scales must fall strictly from the first to the third.
        Assert.True(dots[0] > dots[1] && dots[1] > dots[2]);
        // Once the bubble has grown, each next line stretches only its background to that line's text.
        for (int line = 1; line < 3; line++)
        {
            TestWorld.step(60);
            TestWorld.press(KeyCode.DownArrow);
            Assert.Equal(Vector3.one, skull.obj.transform.localScale);
            Assert.Equal(Vector3.one, skull.text.transform.localScale);
            Assert.Equal(2 * (skull.text.GetComponent<Renderer>().bounds.size.x + .15f), skull.bg.transform.localScale.x, 3);
        }
    }

    [Fact]
    public void tilesetBorderAndLevelButtonsAreGenerated()
    {
        string folder = TestWorld.fresh();
        // Two 16x16 tiles side by side. Each pixel's red and green encode its own x and y, so any
        // pixel copied from the wrong place shows up in the comparison.
        Texture2D tiles = new Texture2D(32, 16);
        for (int x = 0; x < 32; x++)
            for (int y = 0; y < 16; y++) tiles.SetPixel(x, y, new Color(x / 31f, y / 15f, 0.5f, 1));
        GameObject tools = new GameObject("tools");
        tools.AddComponent<TilesetBorderGen>().tileset = tiles;
        ButtonGenerator generator = tools.AddComponent<ButtonGenerator>();
        generator.on = generator.off = new Sprite[26];
        GameObject prefab = new GameObject("button", typeof(Button), typeof(Image));
        generator.button = prefab.AddComponent<ButtonLevel>();
        generator.button.image = prefab.GetComponent<Image>();
        generator.button.star = new GameObject("star").AddComponent<Image>();
        generator.button.star.transform.parent = prefab.transform;
        Engine.Prefab(prefab);

        // These strings must match the generators' menu names exactly.
        Engine.CallContextMenu(tools, "Gen tilesetBorder.png");
        Engine.CallContextMenu(tools, "Gerar");

        Color32Png png = new Color32Png(File.ReadAllBytes(Path.Combine(folder, "tilesetBorder.png")));
        // 36 = 2 tiles of 16 + 2 border pixels each; 18 = 16 + 2.
        Assert.Equal(36, png.width);
        Assert.Equal(18, png.height);
        for (int y = 0; y < 18; y++)
            for (int x = 0; x < 36; x++)
            {
                // The border repeats the tile's edge pixels. For example, x = 18 gives tile 1 and
                // 18 % 18 - 1 = -1, clamped to 0, so sx = 16; x = 35 gives 17 - 1 = 16, clamped to
                // 15, so sx = 31.
                int tile = x / 18, sx = tile * 16 + System.Math.Clamp(x % 18 - 1, 0, 15), sy = System.Math.Clamp(y - 1, 0, 15);
                Assert.Equal(png.pixel(x, y), Color32Png.bytes(tiles.GetPixel(sx, sy)));
            }
        // 25 buttons are expected, named map02 to map26 with ids 1 to 25.
        Assert.Equal(25, tools.transform.childCount);
        ButtonLevel first = tools.transform.GetChild(0).GetComponent<ButtonLevel>();
        ButtonLevel last = tools.transform.GetChild(24).GetComponent<ButtonLevel>();
        Assert.Equal(("map02", 1), (first.name, first.id));
        Assert.Equal(("map26", 25), (last.name, last.id));
    }

    /// <summary>Reads back an unfiltered 8-bit RGBA PNG; (0, 0) is the bottom-left pixel, as in a texture.</summary>
    class Color32Png
    {
        public int width, height;
        byte[] data;

        public Color32Png(byte[] file)
        {
            MemoryStream idat = new MemoryStream();
            // Starts after the 8-byte signature. Each chunk is a 4-byte length, a 4-byte type, the
            // data and a 4-byte CRC, hence the step of len + 12.
            for (int p = 8; p < file.Length;)
            {
                int len = file[p] << 24 | file[p + 1] << 16 | file[p + 2] << 8 | file[p + 3];
                string type = System.Text.Encoding.ASCII.GetString(file, p + 4, 4);
                // Takes only the lowest byte of each big-endian size field, which holds the whole
                // value for sizes below 256, as in this test.
                if (type == "IHDR") { width = file[p + 11]; height = file[p + 15]; }
                // IDAT data is joined across chunks before it is inflated.
                if (type == "IDAT") idat.Write(file, p + 8, len);
                p += len + 12;
            }
            idat.Position = 0;
            MemoryStream raw = new MemoryStream();
            new ZLibStream(idat, CompressionMode.Decompress).CopyTo(raw);
            data = raw.ToArray();
        }

        public string pixel(int x, int y)
        {
            // Rows are stored top first, each led by one filter byte. With width 36 a row is 145
            // bytes, and pixel (0, 17) of an 18-high image is in the first row, at i = 1.
            int i = (height - 1 - y) * (1 + width * 4) + 1 + x * 4;
            return data[i] + "," + data[i + 1] + "," + data[i + 2] + "," + data[i + 3];
        }
        public static string bytes(Color c)
        {
            // Scales each channel to 0..255 and rounds, like the encoder, so equal strings mean
            // the PNG kept the texture's colour.
            return (int)System.Math.Round(c.r * 255) + "," + (int)System.Math.Round(c.g * 255) + "," + (int)System.Math.Round(c.b * 255) + "," + (int)System.Math.Round(c.a * 255);
        }
    }
}
