using System.Collections;
using UnityEngine;

/// <summary>
/// Base of the states a StateMachine runs; Init runs as a coroutine each time the state is entered.
/// </summary>
public abstract class AbstractState
{
	#region Variables
	private string _type;
	private bool _allowReinit;
	#endregion

	protected AbstractState(string type)
	{
		_type = type;
	}

	public string Type
	{
		get { return _type; }
	}

	/// <summary>
	/// When true, SetState to this state while it is current runs Init again.
	/// </summary>
	public bool AllowReinit
	{
		get { return _allowReinit; }
		protected set { _allowReinit = value; }
	}

	public virtual IEnumerator Init(params object[] data)
	{
		Debug.Log("State: " + _type);
		yield break;
	}

	public virtual void Dispose()
	{
		Debug.Log("State left: " + _type);
	}
}
