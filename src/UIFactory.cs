/*
 * Static helpers that build UI Image and Text elements from objects returned by AssetCache. Each
 * helper parents the element, resets its local position and scale, and optionally sets its size
 * and pivot. The size and pivot overloads build on the basic GetImage or GetText.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFactory {
    public UIFactory () { }

    public static Image GetImage (Transform parent, bool native = true, string sprite = null) {
        RectTransform prefab = AssetCache.GetAsset<RectTransform> ("UIElements/UICanvas");
        // The Image is added to whatever object AssetCache returns for this key; that object is
        // then parented and returned.
        var image = prefab.gameObject.AddComponent<Image> ();
        image.rectTransform.SetParent (parent);
        image.rectTransform.localPosition = new Vector3 (0f, 0f);
        image.rectTransform.localScale = Vector3.one;

		// With no sprite the Image gets no sprite or native sizing; native sizing applies only
		// when a sprite is given.
		if (sprite != null) {
			image.sprite = AssetCache.GetAsset<Sprite>("Sprites/" + sprite);
			if (native) {
				image.SetNativeSize ();
			}
		}

        return image;
    }

    public static Image GetImage (Transform parent, Vector2 size, string sprite = null) {
        var image = GetImage (parent, true, sprite);
        // The given size replaces the native size just set, so the sprite is stretched to fit it.
        image.rectTransform.sizeDelta = size;

        return image;
    }

    public static Image GetImage (Transform parent, Vector2 size, Vector2 pivot, string sprite = null) {
        var image = GetImage (parent, true, sprite);
        image.rectTransform.sizeDelta = size;

        // The pivot is set after sizing, and it also moves both anchors to the same point.
        PivotUtil.SetPivot (image.rectTransform, pivot.x, pivot.y);

        return image;
    }

	public static Text GetText (Transform parent, Vector2 size, int fontSize, Color color, TextAnchor anchor = TextAnchor.MiddleCenter, bool interactable = false) {
		// All settings are applied to the object AssetCache returns for "UIElements/UIText", and
		// that same object is returned.
		Text prefab = AssetCache.GetAsset<Text> ("UIElements/UIText");
		prefab.fontSize = fontSize;
		prefab.color = color;
        prefab.rectTransform.SetParent (parent);
		prefab.rectTransform.sizeDelta = size;
        prefab.rectTransform.localPosition = new Vector3 (0f, 0f);
        prefab.rectTransform.localScale = Vector3.one;
		prefab.alignment = anchor;

		// Labels are non-interactable by default, so every caller that does not pass true gets an
		// IgnoreRaycast component.
		if (!interactable) {
			prefab.gameObject.AddComponent<IgnoreRaycast> ();
		}

		return prefab;
	}

	public static Text GetText (Transform parent, Vector2 size, int fontSize, Color color, Vector2 pivot, TextAnchor anchor = TextAnchor.MiddleCenter, bool interactable = false) {
		var text = GetText (parent, size, fontSize, color, anchor, interactable);
		// Sets the pivot after the base overload has sized and positioned the text.
		PivotUtil.SetPivot (text.rectTransform, pivot.x, pivot.y);
		return text;
	}
}
