// Stand-in for the Cocos-style action library: the action base class that CocosAction runs.
public abstract class CCAction
{
	/// <summary>Advances the action by dt seconds; true once it has finished.</summary>
	public abstract bool Step(float dt);
}
