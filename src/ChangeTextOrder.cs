/*
 * Puts a text mesh and all of its descendants on one sorting layer, giving the root an order one
 * above its children so it draws over them.
 */
using UnityEngine;

public class ChangeTextOrder : MonoBehaviour
{
	public int sortingOrder;
	public string layerName;

	void Start ()
	{
		if (layerName == null || layerName == string.Empty)
			layerName = "Text";
		GetComponent<MeshRenderer>().sortingLayerName = layerName;
		GetComponent<MeshRenderer>().sortingOrder = sortingOrder + 1;
		ChildOrder(transform, sortingOrder);
	}

	private void ChildOrder (Transform root, int order)
	{
		foreach (Transform child in root)
		{
			child.GetComponent<MeshRenderer>().sortingLayerName = layerName;
			child.GetComponent<MeshRenderer>().sortingOrder = sortingOrder;
			ChildOrder(child, order);
		}
	}
}
