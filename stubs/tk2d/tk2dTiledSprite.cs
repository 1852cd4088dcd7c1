// Stand-in for 2D Toolkit's tk2dTiledSprite: a sprite tiled over its dimensions.
using UnityEngine;

public class tk2dTiledSprite : tk2dBaseSprite
{
	public Vector2 dimensions { get; set; }
}
