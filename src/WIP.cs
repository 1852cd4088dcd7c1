/*
 * Work-in-progress panel: Awake adapts its transforms to the screen resolution, Initialization
 * localizes its text and plays "WIP_In", Transition plays "WIP_Out", and IsPlaying lets callers
 * wait for either animation to finish.
 */
using UnityEngine;

public class WIP : MonoBehaviour
{
  public Animation wip_Anim;
  public Transform[] resolution_Transforms;
  public TextMesh wip_Text;

  void Awake()
  {
    GameManager.ResolutionCheck(resolution_Transforms);
  }

  public void Initialization()
  {
    LanguageSetting();
    wip_Anim.Play("WIP_In");
  }

  public bool IsPlaying()
  {
    return wip_Anim.isPlaying;
  }

  public void Transition()
  {
    wip_Anim.Play("WIP_Out");
  }

  public void LanguageSetting()
  {
    wip_Text.text = GameManager.TextString("Others", "WIP", GameManager.language_Type);
  }
}
