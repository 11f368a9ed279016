using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the registered states by type. A change asked for with SetState is applied on the
/// machine's next Update: the current state is disposed and the new one's Init runs as a coroutine.
/// </summary>
public class StateMachine : MonoBehaviour
{
	#region Variables
	public const string DEFAULT = "Default";

	private Dictionary<string, AbstractState> _states;
	private AbstractState _current;
	private AbstractState _next;
	private object[] _nextData;
	#endregion

	private void Start()
	{
		OnStart();
	}

	protected virtual void OnStart()
	{
		_states = new Dictionary<string, AbstractState>();
	}

	public void RegisterState(AbstractState state)
	{
		_states[state.Type] = state;
	}

	/// <summary>
	/// The last call before the next Update wins.
	/// </summary>
	public void SetState(string type, params object[] data)
	{
		_next = _states[type];
		_nextData = data;
	}

	public void RollBackDefault()
	{
		SetState(DEFAULT);
	}

	public AbstractState CurrentState
	{
		get { return _current; }
	}

	private void Update()
	{
		if (_next == null)
		{
			return;
		}

		AbstractState next = _next;
		_next = null;

		// A repeat of the current state is ignored unless that state allows reinit.
		if (next == _current && !next.AllowReinit)
		{
			return;
		}

		if (_current != null)
		{
			_current.Dispose();
		}

		_current = next;
		StartCoroutine(next.Init(_nextData));
	}
}
