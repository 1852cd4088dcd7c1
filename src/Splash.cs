/*
 * Loads the menu, coin and setting textures one group per frame while the splash animation plays,
 * then starts loading scene 1. Awake clears every listed material's texture, and Update steps
 * counter from 0 to 3, moving on only when a group is fully textured. At 3 it loads the next scene
 * if the animation has finished and all groups are ready; otherwise it restarts at 0, where
 * materials that already have a texture are skipped.
 */
using UnityEngine;

public class Splash : MonoBehaviour
{
	// Materials
	public Material[] menu_Materials;
	public Material[] coin_Materials;
	public Material[] setting_Materials;
	
	// Texture types
	private string textureType;
	private int counter;
	
	// Basic methods
	private void Awake ()
	{
		if (Screen.width >= 1500)
			textureType = "UHD";
		else
			textureType = "HD";
		counter = 0;
		UnloadMaterials(menu_Materials);
		UnloadMaterials(coin_Materials);
		UnloadMaterials(setting_Materials);
	}

	private void UnloadMaterials (Material[] mats)
	{
		// Clearing mainTexture makes LoadBulkTextures treat every material as unloaded, since it
		// only fills textures that are null.
		for (int count = 0; count < mats.Length; count ++) mats[count].mainTexture = null;
	}
	
	// Texture methods
	public void LoadTextures (Material mat, string textureName)
	{
		if (mat.mainTexture == null)
		{
			TextAsset data = Resources.Load(textureName + "_" + textureType) as TextAsset;
			Texture2D texture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
			texture.LoadImage(data.bytes);
			texture.Apply(false, true);
			
			mat.mainTexture = texture;
		}
	}
	
	public void LoadBulkTextures (Material[] mats, string textureName)
	{
		for (int count = 0; count < mats.Length; count ++)
		{
			if (mats[count].mainTexture == null)
			{
				// Asset names are 1-based: the second "Menu" material on a 1280-pixel-wide screen
				// reads "Menu_2_HD". Each name must resolve to a TextAsset that holds image bytes.
				TextAsset data = Resources.Load(textureName + "_" + (count + 1) + "_" + textureType) as TextAsset;
				Texture2D texture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
				// LoadImage resizes the 0×0 texture to the image's size, and Apply(false, true)
				// uploads it and drops the CPU-side copy.
				texture.LoadImage(data.bytes);
				texture.Apply(false, true);
				
				mats[count].mainTexture = texture;
			}
		}
	}
	
	private bool HasTexture (Material[] mats)
	{
		int textureNum = 0;
		for (int count = 0; count < mats.Length; count ++) if (mats[count].mainTexture != null) textureNum ++;
		// An empty array counts as fully loaded.
		if (textureNum >= mats.Length) return true;
		return false;
	}
	
	private void Update ()
	{
		switch (counter)
		{
		case 0 :
			LoadBulkTextures(menu_Materials, "Menu");
			if (HasTexture(menu_Materials)) counter = 1;
			break;
		case 1 :
			LoadBulkTextures(coin_Materials, "Coin");
			if (HasTexture(coin_Materials)) counter = 2;
			break;
		case 2 :
			LoadBulkTextures(setting_Materials, "Setting");
			if (HasTexture(setting_Materials)) counter = 3;
			break;
		case 3 :
			if (!GetComponent<Animation>().IsPlaying("Splash") &&
			    HasTexture(menu_Materials) && HasTexture(coin_Materials) && HasTexture(setting_Materials))
			{
				Application.LoadLevelAsync(1);
				// No case matches 5, so Update does nothing more once the scene load has started.
				counter = 5;
			}
			else counter = 0;
			break;
		}
	}
}
