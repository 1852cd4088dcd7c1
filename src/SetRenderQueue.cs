/*
 * Forces a render queue (3000 unless set in the Inspector) onto this object's material and every
 * descendant's material, and sets this MeshRenderer's sorting order to 50.
 */
using UnityEngine;

[AddComponentMenu("Rendering/SetRenderQueue")]
public class SetRenderQueue : MonoBehaviour
{
	[SerializeField]
	protected int m_queues = 3000;
	
	/// <summary>
	/// Re-applies the same settings as Awake before rendering, so queue changes made elsewhere are
	/// overwritten.
	/// </summary>
	void OnPreRender()
	{
		GetComponent<MeshRenderer>().sortingOrder = 50;
		GetComponent<Renderer>().material.renderQueue = m_queues;
		ChildOrder(transform, m_queues);
	}

	protected void Awake()
	{
		GetComponent<MeshRenderer>().sortingOrder = 50;
		GetComponent<Renderer>().material.renderQueue = m_queues;
		ChildOrder(transform, m_queues);
	}

	/// <summary>
	/// Only this object's material is reset here; children keep whatever queue they have.
	/// </summary>
	protected void OnSpawned()
	{
		GetComponent<Renderer>().material.renderQueue = m_queues;
	}

	/// <summary>
	/// Recurses depth-first through the whole hierarchy below root and gives every child the same
	/// queue value.
	/// </summary>
	private void ChildOrder(Transform root, int order)
	{
		foreach(Transform child in root)
		{
			child.GetComponent<Renderer>().material.renderQueue = order;
			ChildOrder(child, order);
		}
	}
}
