// Stand-in for the Unity engine (not its code): texture copies between Texture2D pixel stores.
namespace UnityEngine
{
    public static class Graphics
    {
        public static void CopyTexture(Texture2D src, int srcElement, int srcMip, int srcX, int srcY, int srcWidth, int srcHeight,
                                       Texture2D dst, int dstElement, int dstMip, int dstX, int dstY)
        {
            if (src.format != dst.format)
            {
                Debug.LogError("Graphics.CopyTexture called with mismatching texture formats");
                return;
            }
            if (srcX < 0 || srcY < 0 || dstX < 0 || dstY < 0 || srcX + srcWidth > src.width || srcY + srcHeight > src.height ||
                dstX + srcWidth > dst.width || dstY + srcHeight > dst.height)
            {
                Debug.LogError("Graphics.CopyTexture called with a region outside the texture");
                return;
            }
            // The element and mip arguments are ignored because a texture here holds a single
            // level; Unity copies the element and mip it is given.
            for (int y = 0; y < srcHeight; y++)
                for (int x = 0; x < srcWidth; x++)
                    dst.SetPixel(dstX + x, dstY + y, src.GetPixel(srcX + x, srcY + y));
        }
    }
}
