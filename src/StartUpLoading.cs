/*
 * Loads the menu textures synchronously in Awake, choosing the UHD or HD asset set by screen
 * width, then loads scene 2 in Start; asset names follow the same "Menu_1_HD" pattern used in
 * Splash.
 */
using UnityEngine;

public class StartUpLoading : MonoBehaviour
{
	public Material[] menu_Materials;

	private string textureType;

	private void Awake ()
	{
		if (Screen.width >= 1500)
			textureType = "UHD";
		else
			textureType = "HD";
		
		LoadBulkTextures (menu_Materials, "Menu");
	}
	private void Start ()
	{
		Application.LoadLevel(2);
	}
	
	// Texture methods
	public void LoadBulkTextures (Material[] mats, string textureName)
	{
		for (int count = 0; count < mats.Length; count ++)
		{
			if (mats[count].mainTexture == null)
			{
				TextAsset data = Resources.Load(textureName + "_" + (count + 1) + "_" + textureType) as TextAsset;
				Texture2D texture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
				texture.LoadImage(data.bytes);
				texture.Apply(false, true);
				
				mats[count].mainTexture = texture;
			}
		}
	}
}
