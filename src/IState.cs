using System.Collections.Generic;

/// <summary>
/// A state component on a StateManager's child object.
/// </summary>
public interface IState
{
	void OnEnter(Dictionary<string, object> parameters);
	void OnExit();
}
