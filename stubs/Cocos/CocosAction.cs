// Stand-in for the Cocos-style action runner: runs actions on a GameObject, one step a frame by the game clock.
using System.Collections.Generic;
using UnityEngine;

public static class CocosAction
{
	public static void RunAction(GameObject target, CCAction action)
	{
		// GetComponent adds the runner the object lacks (a plug-in component, scene rule 3).
		target.GetComponent<CocosActionRunner>().actions.Add(action);
	}
}

/// <summary>Added to a GameObject by CocosAction.RunAction: steps its actions each frame by Time.deltaTime.</summary>
public class CocosActionRunner : MonoBehaviour
{
	internal readonly List<CCAction> actions = new List<CCAction>();

	void Update()
	{
		foreach (CCAction action in actions.ToArray()) {
			if (action.Step(Time.deltaTime)) {
				actions.Remove(action);
			}
		}
	}
}
