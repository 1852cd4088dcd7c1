// Stand-in for the Cocos-style CCActionTween: moves a number from one value to another, reporting each step by message.
using UnityEngine;

public class CCActionTween : CCAction
{
	float duration;
	float elapsed;
	GameObject target;
	string callbackName;
	object[] userData;
	double from;
	double to;

	/// <summary>
	/// Over duration seconds, each frame sends callbackName to target with
	/// object[]{ (double)current value, userData }; the last call carries exactly to.
	/// </summary>
	public static CCActionTween Create(float duration, GameObject target, string callbackName, object[] userData, double from, double to)
	{
		return new CCActionTween { duration = duration, target = target, callbackName = callbackName, userData = userData, from = from, to = to };
	}

	public override bool Step(float dt)
	{
		elapsed += dt;
		bool done = elapsed >= duration;
		double current = done ? to : from + (to - from) * (elapsed / duration);
		target.SendMessage(callbackName, new object[] { current, userData });
		return done;
	}
}
