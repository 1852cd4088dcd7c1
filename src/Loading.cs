/*
 * Keeps a loading display's four suit sprites tinted from inspector colors and, once in Awake,
 * repositions and rescales its parent transform for the current screen.
 */
using UnityEngine;

/// <summary>
/// Loading.
/// </summary>
public class Loading : MonoBehaviour
{
	public tk2dSprite spade_Sprite;
	public tk2dSprite heart_Sprite;
	public tk2dSprite club_Sprite;
	public tk2dSprite diamond_Sprite;

	public Color spade_Color;
	public Color heart_Color;
	public Color club_Color;
	public Color diamond_Color;

	private Transform resolution_Transform;

	private void Awake()
	{
		// The parent, not this object, is what SceneResolution moves and scales.
		resolution_Transform = transform.parent;
		SceneResolution(resolution_Transform);
	}
    
	private void Update()
	{
		// Colors are reapplied every frame, so a change to any Color field, such as from an
		// animation, shows on the next frame.
		spade_Sprite.color = spade_Color;
		heart_Sprite.color = heart_Color;
		club_Sprite.color = club_Color;
		diamond_Sprite.color = diamond_Color;
	}

	private void SceneResolution(Transform tempTransform)
	{
		// Aspect ratio relative to 16:9: a 4:3 screen gives 1.333 / 1.778 = 0.75, and a 16:9
		// screen gives 1.
		float scale = ((float)Screen.width / Screen.height) / (float)((float)16 / 9);
		Vector3 tempVector3 = Camera.main.WorldToScreenPoint(tempTransform.position);

		// A zero world axis is placed at viewport 0.5; a nonzero one has its screen coordinate
		// divided by a 1136×640 reference size.
		if (tempTransform.position.x != 0
			&& tempTransform.position.y != 0)
		{
			tempVector3 = new Vector3(tempVector3.x / 1136, tempVector3.y / 640, 0);
		}
		else if (tempTransform.position.x == 0
			&& tempTransform.position.y != 0)
		{
			tempVector3 = new Vector3((float)5 / 10, tempVector3.y / 640, 0);
		}
		else if (tempTransform.position.x != 0
			&& tempTransform.position.y == 0)
		{
			tempVector3 = new Vector3(tempVector3.x / 1136, (float)5 / 10, 0);
		}
		else
		{
			tempVector3 = new Vector3((float)5 / 10, (float)5 / 10, 0);
		}

		tempVector3 = Camera.main.ViewportToWorldPoint(tempVector3);
		// The original z is kept, so only x and y change.
		tempTransform.position = new Vector3(tempVector3.x, tempVector3.y, tempTransform.position.z);
		tempTransform.localScale = new Vector3(scale, scale, 1);
	}
}
