/*
 * Holds display data for a profile entry: a spawned GameObject, a name, a picture texture,
 * per-frame textures, colors and materials, and a level that starts at 1. Destroy tears the
 * spawned object down, together with the texture and sprite that its "Profile" child shows.
 */
using UnityEngine;

public class CPUProfile {
	
	public GameObject profile;
	public string name;
	public Texture profileSprite;
	public Texture[] frameTextures;
	public Color[] frameColors;
	public Material[] frameMaterials;
	public int level;

	public CPUProfile() {
		profile = null;
		name = string.Empty;
		profileSprite = null;
		frameTextures = new Texture[0];
		frameColors = new Color[0];
		frameMaterials = new Material[0];
		level = 1;
	}
	
	/// <summary>
	/// Each step re-checks profile and the "Profile" child's SpriteRenderer, so Destroy works on a
	/// null profile or one missing that child or renderer. The material's main texture and the
	/// sprite are destroyed as objects of their own before the GameObject itself.
	/// </summary>
	public void Destroy() {
		if(profile != null && profile.transform.FindChild("Profile") != null 
			&& profile.transform.FindChild("Profile").GetComponent<SpriteRenderer>() != null
			&& profile.transform.FindChild("Profile").GetComponent<SpriteRenderer>().material.mainTexture != null){
			GameObject.Destroy(profile.transform.FindChild("Profile").GetComponent<SpriteRenderer>().material.mainTexture);
		}
		if(profile != null && profile.transform.FindChild("Profile") != null 
			&& profile.transform.FindChild("Profile").GetComponent<SpriteRenderer>() != null
			&& profile.transform.FindChild("Profile").GetComponent<SpriteRenderer>().sprite != null){
			GameObject.Destroy(profile.transform.FindChild("Profile").GetComponent<SpriteRenderer>().sprite);
		}
		if(profile != null){
			GameObject.Destroy(profile);
		}
	}
}
