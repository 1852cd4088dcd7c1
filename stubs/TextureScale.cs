// Stand-in for the TextureScale helper script: resizes a texture in place (the stand-in texture has only a size).
using UnityEngine;

public static class TextureScale
{
	public static void Bilinear(Texture2D texture, int newWidth, int newHeight)
	{
		texture.width = newWidth;
		texture.height = newHeight;
	}
}
