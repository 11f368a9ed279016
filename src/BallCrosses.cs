/*
 * Shows three cross icons in a row that appear one at a time, each fading in while it shrinks. The
 * constructor builds them hidden and transparent and attaches an Updater that drives Update.
 * Increment reveals the next cross, Update animates every revealed cross until it is opaque, and
 * Reset hides them all again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BallCrosses : AbstractViewElement, IUpdateProxy {
	#region Variables
	private List<Image> _ballCrosses;
	
	/// <summary>
	/// Index of the last revealed cross; -1 means none, so the first Increment shows index 0.
	/// </summary>
	private int _current = -1;
	#endregion

	public BallCrosses (RectTransform parent) : base (parent) {
		_ballCrosses = new List<Image> ();

        for (int i = 0; i < 3; ++i) {
            Image ballCross = UIFactory.GetImage(RectTransform, true, "BallCross");
            ballCross.rectTransform.localPosition = new Vector3(i * 70f, 0f);
            ballCross.enabled = false;
			ballCross.color = new Color (1f, 1f, 1f, 0f);
            _ballCrosses.Add(ballCross);
        }

        RectTransform.gameObject.AddComponent<Updater>().Init(this);
    }

	public void Reset () {
		// Restores the constructor's state so Increment starts from the first cross; scale is left
		// as is until Update animates the cross again.
		_current = -1;
		for (int i = 0; i < 3; ++i) {
			_ballCrosses [i].enabled = false;
			_ballCrosses [i].color = new Color (1f, 1f, 1f, 0f);
		}
	}

	public void Increment () {
		_current++;

		// From the fourth call on, the counter keeps rising but nothing more is shown.
		if (_current > 2) {
			return;
		}

        _ballCrosses [_current].enabled = true;
	}

	public void Update () {
		foreach (var i in _ballCrosses) {
			if (!i.enabled) {
				continue;
			}
			if (i.color.a < 1f) {
				// Adding 0.025 per frame makes a cross opaque in about 40 frames.
				float alpha = i.color.a + 0.025f;
				alpha = Mathf.Clamp (alpha, 0f, 1f);

				i.color = new Color (1f, 1f, 1f, alpha);
				// Scale shrinks from 1 at alpha 0 to 0.12 at alpha 1.
				i.rectTransform.localScale = Vector3.one * (1 - alpha * 0.88f);
			}
		}
	}
}
