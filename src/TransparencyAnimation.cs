/*
 * Every frame, writes alphaValue into the tk2d sprite's alpha while keeping its RGB, and makes any
 * assigned text mesh white at that alpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransparencyAnimation : MonoBehaviour
{

  private tk2dSprite selfSprite;
  public float alphaValue;
  public TextMesh textMesh;

  void Awake()
  {
    selfSprite = GetComponent<tk2dSprite>();
  }

  void Update()
  {
    selfSprite.color = new Color(selfSprite.color.r, selfSprite.color.g, selfSprite.color.b, alphaValue);

    if (textMesh != null)
    {
      textMesh.color = new Color(1f, 1f, 1f, alphaValue);
    }
  }
}
