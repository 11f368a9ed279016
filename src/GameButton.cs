/*
 * Yellow image button with a text label; the properties read and write the label's font size,
 * colour and text directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameButton : ImageButton {
    private Text _label;
    public GameButton (string label, RectTransform parent ) : base (parent, "YellowButton"){
		// The label box is 530 by 90 with font size 72.
		_label = UIFactory.GetText (RectTransform, new Vector2 (530f, 90f), 72, ColorUtil.HexToColor("0a1c4d"));
        _label.text = label;
	}

	public int LabelFontSize {
		get {
			return _label.fontSize;
		}

		set {
			_label.fontSize = value;
		}
	}

	public Color LabelColor {
		get {
			return _label.color;
		}

		set {
			_label.color = value;
		}
	}

	public string Label {
		get {
			return _label.text;
		}

		set {
			_label.text = value;
		}
	}
}
