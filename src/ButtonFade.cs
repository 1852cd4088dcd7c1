/*
 * Every frame, recolors the tk2dSprite of selfTransform and its direct children to white at
 * alphaValue, and deactivates that GameObject once shouldDisable is set.
 */
using UnityEngine;

public class ButtonFade : MonoBehaviour {

	public Transform selfTransform;
	private Color whiteColor = Color.white;
	public float alphaValue;
	public bool shouldDisable;

	// Update is called once per frame
	void Update () {
		
		selfTransform.GetComponent<tk2dSprite>().color = new Color(whiteColor.r, whiteColor.g, whiteColor.b, alphaValue); 
		// Iterates direct children only, and each one must carry a tk2dSprite.
		foreach(Transform child in selfTransform)
		{ 
         child.GetComponent<tk2dSprite>().color =  new Color(whiteColor.r, whiteColor.g, whiteColor.b, alphaValue);
		}
		if (shouldDisable == true)
		{
			selfTransform.gameObject.SetActive(false);
		}
	}
}
