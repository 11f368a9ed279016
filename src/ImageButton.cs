/*
 * Clickable made of a sprite shown at its native size plus a nearly transparent overlay image that
 * can be larger than the sprite. Both constructors delegate to the virtual Init, so subclasses can
 * change how the images are built.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageButton : AbstractClickable {
	#region Variables
	protected Image _buttonImage;
	protected Image _expand;
	#endregion
	public ImageButton (string sprite, int expand = 0) : base() {
		Init(sprite, expand);
    }

    public ImageButton(RectTransform parent, string sprite, int expand = 0) : base(parent) {
		Init(sprite, expand);
	}

	protected virtual void Init (string sprite, int expand) {
		_buttonImage = RectTransform.gameObject.AddComponent<Image>();
        _buttonImage.sprite = AssetCache.GetAsset<Sprite>("Sprites/" + sprite);
        _buttonImage.SetNativeSize ();

        // The overlay is the sprite size plus expand on each axis; for example, a 200 by 80 sprite
        // with expand 40 gives 240 by 120.
        _expand = UIFactory.GetImage (RectTransform, _buttonImage.rectTransform.sizeDelta + Vector2.one * expand);
        _expand.rectTransform.localPosition = Vector3.zero;
        // Alpha 0.01 keeps the overlay almost invisible.
        _expand.color = new Color (0f, 0f, 0f, 0.01f);
	}

	public void ChangeSprite (string sprite) {
		// Only the sprite image is resized; the overlay keeps the size Init gave it.
		_buttonImage.sprite = AssetCache.GetAsset<Sprite>("Sprites/" + sprite);
		_buttonImage.SetNativeSize ();
	}

	public override Vector2 Size {
		get {
			return RectTransform.sizeDelta;
		}

		set {
			RectTransform.sizeDelta = value;
		}
	}
}
