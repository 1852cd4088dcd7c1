/*
 * Puts a text mesh and its descendants on one sorting layer, with the root drawn one order above
 * them, and also swaps the shader on the root's shared material, which changes every renderer that
 * shares that material.
 */
using UnityEngine;

public class ChangeTextRenderer : MonoBehaviour
{
	public int sortingOrder;
	public Shader textShader;
	public string layerName;

	void Start ()
	{
		if (layerName == null || layerName == string.Empty)
			layerName = "Text";
		GetComponent<MeshRenderer>().sortingLayerName = layerName;
		GetComponent<MeshRenderer>().sharedMaterial.shader = textShader;
		GetComponent<MeshRenderer>().sortingOrder = sortingOrder + 1;
		ChildOrder(transform, sortingOrder);
	}
	
	public void ChildOrder (Transform root, int order)
	{
		foreach (Transform child in root)
		{
			child.GetComponent<MeshRenderer>().sortingLayerName = layerName;
			child.GetComponent<MeshRenderer>().sortingOrder = sortingOrder;
			ChildOrder(child, order);
		}
	}
}
