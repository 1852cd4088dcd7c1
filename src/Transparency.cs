/*
 * Each frame, sets the alpha of a frame, ribbon and text sprite to alphaValue while keeping each
 * sprite's own RGB.
 */
using UnityEngine;

/// <summary>
/// Transparency. For TalkArea and GameInfo.
/// </summary>
public class Transparency : MonoBehaviour
{
	public tk2dSprite frameSprite;
	public tk2dSprite ribbonSprite;
	public tk2dSprite textSprite;
	/// <summary>
	/// Shared alpha for all three sprites, so changing it fades them together.
	/// </summary>
	public float alphaValue;

	private void Update()
	{
		frameSprite.color = new Color(frameSprite.color.r, frameSprite.color.g, frameSprite.color.b, alphaValue);
		ribbonSprite.color = new Color(ribbonSprite.color.r, ribbonSprite.color.g, ribbonSprite.color.b, alphaValue);
		textSprite.color = new Color(textSprite.color.r, textSprite.color.g, textSprite.color.b, alphaValue);
	}
}
