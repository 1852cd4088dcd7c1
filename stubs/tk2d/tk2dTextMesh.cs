// Stand-in for 2D Toolkit's tk2dTextMesh: a text label.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text { get; set; } = "";
}
