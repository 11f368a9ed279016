using System.Collections;
using UnityEngine;

/// <summary>
/// A screen or popup built in its own container. Open runs Opening and Close runs Closing; the
/// subclasses call OnOpen and OnClose when their animations end.
/// </summary>
public abstract class AbstractLayout
{
	#region Variables
	protected RectTransform _container;
	private LayoutLayer _layer;
	private VoidCallback _closeCallback;
	#endregion

	protected AbstractLayout()
	{
		_container = AssetCache.GetAsset<RectTransform>("UIElements/UICanvas");
		_container.gameObject.name = GetType().FullName;
	}

	public virtual void Init(params object[] layoutData)
	{
		Debug.Log("Layout: " + GetType().Name);
	}

	/// <summary>
	/// Puts the container under the layer, which switches until OnOpen.
	/// </summary>
	public void Open(LayoutLayer layer, bool instant = false)
	{
		_layer = layer;
		_layer.Switching = true;
		_container.SetParent(layer.RectTransform);
		Coroutiner.StartCoroutine(Opening(instant));
	}

	/// <summary>
	/// An instant close skips the Closing animation.
	/// </summary>
	public virtual void Close(bool instant = false, bool reverse = false, VoidCallback closeCallback = null)
	{
		_closeCallback = closeCallback;
		if (instant)
		{
			OnClose();
		}
		else
		{
			Coroutiner.StartCoroutine(Closing(instant, reverse));
		}
	}

	protected abstract IEnumerator Opening(bool instant = false, bool reverse = false);

	protected abstract IEnumerator Closing(bool instant = false, bool reverse = false);

	protected virtual void OnOpen()
	{
		_layer.Switching = false;
	}

	protected virtual void OnClose()
	{
		Object.Destroy(_container.gameObject);
		if (_closeCallback != null)
		{
			_closeCallback();
		}
	}

	public abstract void OnResize();
}
