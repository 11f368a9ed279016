/*
 * Red flash that fades the background in by 0.08 per frame to full opacity, then out by 0.03 per
 * frame, and ends the effect once alpha falls below zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class NegativeEffect : Effect {
	private bool _opening = true;

	public NegativeEffect (RectTransform parent) : base (parent, "RedBackground") {

	}

	public override void Update () {
		float alpha = _backgroundImage.color.a;
		if (_opening) {
			alpha += 0.08f;

			if (alpha > 1f) {
				alpha = 1f;
				_opening = false;		
			}
		} else {
			alpha -= 0.03f;

			if (alpha < 0f) {
				DispatchEnd ();
			}
		}
		_backgroundImage.color = new Color (1f, 1f, 1f, alpha);
	}
}
