// Stand-in for 2D Toolkit's tk2dBaseSprite: the sprite's colour, sorting order and the name of the sprite last set.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	string spriteName = "";

	public Color color { get; set; } = new Color(1, 1, 1, 1);

	public int SortingOrder { get; set; }

	/// <summary>The definition of the sprite last given to SetSprite (name "" before any).</summary>
	public tk2dSpriteDefinition CurrentSprite
	{
		get { return new tk2dSpriteDefinition { name = spriteName }; }
	}

	public void SetSprite(string name)
	{
		spriteName = name;
	}
}
