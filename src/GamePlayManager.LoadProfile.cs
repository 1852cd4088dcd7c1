using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Game play manager.
/// </summary>
public partial class GamePlayManager : MonoBehaviour
{
	/// <summary>
	/// Loads the profile.
	/// </summary>
	/// <returns>The profile.</returns>
	/// <param name="url">URL.</param>
	/// <param name="sprite">Sprite.</param>
	public IEnumerator LoadProfile(String url, SpriteRenderer sprite)
	{
		// The coroutine resumes only after the request ends, so even the default URL is downloaded
		// before it is checked.
		WWW www = new WWW(url);
		yield return www;
       
		// If it is a default one, take it directly.
		if (url == "https://lh3.googleusercontent.com/-XdUIqdMkCWA/AAAAAAAAAAI/AAAAAAAAAAA/4252rscbv5M/photo.jpg")
		{
			var tempSprite = Sprite.Create(GameManager.originalTexture, new Rect(0, 0, GameManager.originalTexture.width, GameManager.originalTexture.height), new Vector2(0.5f, 0.5f), 100);
			sprite.sprite = tempSprite;
		}
		else if (www.isDone)
		{
			// A texture 8 pixels wide or 8 pixels high gets the default picture; both sides must
			// differ from 8 for the download to be used.
			Texture2D selfTexture = www.texture;
			www.Dispose();
			if (selfTexture.width != 8 && selfTexture.height != 8)
			{
				// If the image exists, we scale it to 129*129.
				TextureScale.Bilinear(selfTexture, 129, 129);

				// A null renderer is skipped, but the texture is still rescaled first.
				if (sprite != null)
				{
					// The rect covers the whole rescaled 129x129 texture, with a centred pivot at
					// 100 pixels per unit.
					var tempSprite = Sprite.Create(selfTexture, new Rect(0, 0, selfTexture.width, selfTexture.height), new Vector2(0.5f, 0.5f), 100);
					sprite.sprite = tempSprite;
				}
			}
			// If the image doesn't exist, we take the default one.
			else
			{
				Destroy(selfTexture);
				if (sprite != null)
				{
					var tempSprite = Sprite.Create(GameManager.originalTexture, new Rect(0, 0, GameManager.originalTexture.width, GameManager.originalTexture.height), new Vector2(0.5f, 0.5f), 100);
					sprite.sprite = tempSprite;
				}
			}
		}
	}
}
