using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A view element that takes pointer events through a PointerEventHandler on its own GameObject
/// and calls the callbacks registered for each interaction.
/// </summary>
public abstract class AbstractClickable : AbstractViewElement
{
	public enum InteractionType
	{
		CLICK, DOWN, UP
	}

	#region Variables
	private Dictionary<InteractionType, List<VoidCallback>> _callbacks = new Dictionary<InteractionType, List<VoidCallback>>();
	#endregion

	protected AbstractClickable() : base()
	{
		RectTransform.gameObject.AddComponent<PointerEventHandler>().Init(this);
	}

	protected AbstractClickable(RectTransform parent) : base(parent)
	{
		RectTransform.gameObject.AddComponent<PointerEventHandler>().Init(this);
	}

	/// <summary>
	/// A callback registered twice is called twice.
	/// </summary>
	public void RegisterCallback(InteractionType type, VoidCallback callback)
	{
		if (!_callbacks.ContainsKey(type))
		{
			_callbacks.Add(type, new List<VoidCallback>());
		}
		_callbacks[type].Add(callback);
	}

	public void OnPointerDown()
	{
		HandlePointerEvent(InteractionType.DOWN);
	}

	public void OnPointerUp()
	{
		HandlePointerEvent(InteractionType.UP);
	}

	public void OnPointerClick()
	{
		HandlePointerEvent(InteractionType.CLICK);
	}

	protected virtual void HandlePointerEvent(InteractionType type)
	{
		if (!_callbacks.ContainsKey(type))
		{
			return;
		}

		foreach (VoidCallback callback in _callbacks[type].ToArray())
		{
			callback();
		}
	}
}
