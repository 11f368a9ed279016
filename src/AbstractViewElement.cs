/*
 * Wraps a RectTransform taken from the asset cache as the base of UI view elements. Its GameObject
 * is named after the concrete subclass, and visibility and size are read and written through that
 * transform.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class AbstractViewElement
{
	private RectTransform _rectTransform;

	private bool _visible = true;

	protected AbstractViewElement()
	{
		_rectTransform = AssetCache.GetAsset<RectTransform>("UIElements/UICanvas");

		_rectTransform.gameObject.name = GetType().FullName;
	}

	protected AbstractViewElement(RectTransform parent)
	{
		_rectTransform = AssetCache.GetAsset<RectTransform>("UIElements/UICanvas");

		_rectTransform.gameObject.name = GetType().FullName;

		_rectTransform.SetParent(parent);
	}

	virtual public bool Visible
	{
		get {
			return _visible;
		}
		set
		{
			_visible = value;

			// Passing true includes inactive children. Only each graphic's enabled flag changes;
			// GameObject activity is left as it is.
			MaskableGraphic[] graphics = _rectTransform.GetComponentsInChildren<MaskableGraphic>(true);

			foreach(MaskableGraphic graphic in graphics)
			{
				graphic.enabled = _visible;
			}
		}
	}

	virtual public Vector2 Size
	{
		get {
			return _rectTransform.sizeDelta;
		}
		set
		{
			_rectTransform.sizeDelta = value;
		}
	}

	public RectTransform RectTransform
	{
		get {
			return _rectTransform;
		}
	}
}
