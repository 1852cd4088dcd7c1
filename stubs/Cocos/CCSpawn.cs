// Stand-in for the Cocos-style CCSpawn: actions that run side by side; done when all are.
using System.Collections.Generic;

public class CCSpawn : CCAction
{
	readonly List<CCAction> running = new List<CCAction>();

	public static CCSpawn Create(params CCAction[] actions)
	{
		CCSpawn spawn = new CCSpawn();
		spawn.running.AddRange(actions);
		return spawn;
	}

	public override bool Step(float dt)
	{
		running.RemoveAll(action => action.Step(dt));
		return running.Count == 0;
	}
}
