using System;
using System.Collections.Generic;
using StateMachine;
using UnityEngine;

/// <summary>
/// Each state is a child object named after it; only the current one is active.
/// </summary>
public class StateManager : MonoBehaviour
{
	public event EventHandler<StateChangingEventArgs> StateChanging;
	public event EventHandler<StateChangedEventArgs> StateChanged;
	GameObject _current;

	public GameObject current
	{
		get { return _current; }
		private set { _current = value; }
	}

	/// <summary>
	/// An unknown name leaves no state active and current null.
	/// </summary>
	public void ChangeState(string name)
	{
		string from = current != null ? current.name : null;
		StateChangingEventArgs changing = new StateChangingEventArgs(from, name);
		if (StateChanging != null)
		{
			StateChanging(this, changing);
		}
		if (changing.cancel)
		{
			return;
		}
		if (current != null)
		{
			foreach (IState state in current.GetComponents<IState>())
			{
				state.OnExit();
			}
		}
		foreach (Transform child in transform)
		{
			child.gameObject.SetActive(false);
		}
		Transform next = transform.Find(name);
		current = next != null ? next.gameObject : null;
		if (current != null)
		{
			current.SetActive(true);
			foreach (IState state in current.GetComponents<IState>())
			{
				state.OnEnter(new Dictionary<string, object>());
			}
		}
		if (StateChanged != null)
		{
			StateChanged(this, new StateChangedEventArgs(from, name));
		}
	}
}
