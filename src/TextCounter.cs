using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows prefix + value + suffix in a Text. Append counts the shown number up to the new value a
/// few frames at a time.
/// </summary>
public class TextCounter : IUpdateProxy
{
	#region Variables
	private Text _text;
	private int _value;
	private int _shown;
	private string _prefix;
	private string _suffix;
	#endregion

	public TextCounter(Text text, int value, string prefix, string suffix)
	{
		_text = text;
		_prefix = prefix;
		_suffix = suffix;
		Set(value);
		_text.gameObject.AddComponent<Updater>().Init(this);
	}

	public void Set(int value)
	{
		_value = value;
		_shown = value;
		Show();
	}

	public void Append(int value)
	{
		_value += value;
	}

	/// <summary>
	/// Each update closes a fifth of the gap, at least one: 0 to 100 shows 20, 36, 48 and so on.
	/// </summary>
	public void Update()
	{
		if (_shown == _value)
		{
			return;
		}

		_shown += System.Math.Max(1, (_value - _shown) / 5);
		Show();
	}

	private void Show()
	{
		_text.text = _prefix + _shown + _suffix;
	}
}
