using System.Collections.Generic;

/// <summary>
/// Named layers, each holding one current layout; later layers draw above earlier ones.
/// </summary>
public class LayoutSystem
{
	public enum SwitchType
	{
		SAME_TIME, URGENT, JUST_OPEN_NEW, JUST_CLOSE_OLD
	}

	#region Variables
	private static LayoutSystem _instance;
	private Dictionary<string, LayoutLayer> _layers;
	#endregion

	public static LayoutSystem Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new LayoutSystem();
			}
			return _instance;
		}
	}

	public void Init(string[] layers)
	{
		_layers = new Dictionary<string, LayoutLayer>();
		foreach (string layer in layers)
		{
			_layers.Add(layer, new LayoutLayer(layer));
		}
	}

	/// <summary>
	/// SAME_TIME closes the old layout while the new one opens, URGENT closes it instantly,
	/// JUST_OPEN_NEW leaves it and JUST_CLOSE_OLD only closes it. The layer's current layout is set
	/// at once.
	/// </summary>
	public void SwitchLayout<T>(string layer, SwitchType type, bool instant = false, params object[] data) where T : AbstractLayout, new()
	{
		LayoutLayer target = _layers[layer];
		AbstractLayout old = target.Current;
		AbstractLayout layout = type == SwitchType.JUST_CLOSE_OLD ? null : new T();
		target.Current = layout;

		if (old != null && type != SwitchType.JUST_OPEN_NEW)
		{
			old.Close(instant || type == SwitchType.URGENT);
		}

		if (layout != null)
		{
			layout.Init(data);
			layout.Open(target, instant);
		}
	}

	public AbstractLayout GetLayout(string layer)
	{
		return _layers[layer].Current;
	}

	public T GetLayout<T>(string layer) where T : AbstractLayout
	{
		return _layers[layer].GetCurrent<T>();
	}

	public void CloseCurrent(string layer, bool instant = false)
	{
		AbstractLayout current = _layers[layer].Current;
		_layers[layer].Current = null;
		if (current != null)
		{
			current.Close(instant);
		}
	}
}
