/*
 * Green success effect that shows the earned score, plus the combo multiplier when it is above 1,
 * on a panel that slides across. The panel slides in from the right over 0.3 s, waits 1.7 s, then
 * slides out to the left. Only when that slide-out finishes does the background start to fade, and
 * the effect ends through DispatchEnd once alpha falls below zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class PositiveEffect : Effect {
	private Image _scoreBackground;

	private bool _opening = true;

	public PositiveEffect (RectTransform parent, int score, int combo) : base (parent, "GreenBackground") {
		_scoreBackground = UIFactory.GetImage (RectTransform, true, "ScoreBackground");
		_scoreBackground.rectTransform.localScale = Vector3.one;
		// Starts at x 2500 and slides to x 0; y stays 265 throughout.
		_scoreBackground.rectTransform.localPosition = new Vector3 (2500f, 265f);

		Text mainScore = UIFactory.GetText (_scoreBackground.rectTransform, new Vector2 (750f, 250f), 220, Color.white);
		mainScore.text = "+" + score;
		mainScore.rectTransform.localPosition = new Vector3 (0f, 30f);

		// A combo of 0 or 1 shows no combo row.
		if (combo > 1) {
			Text comboLabel = UIFactory.GetText (_scoreBackground.rectTransform, new Vector2 (250f, 80f), 60, Color.black);
			comboLabel.rectTransform.localPosition = new Vector3 (-100f, -102f);
			comboLabel.text = "KOMBO";

			Text comboScore = UIFactory.GetText (_scoreBackground.rectTransform, new Vector2 (250f, 200f), 130, Color.black, TextAnchor.MiddleLeft);
			comboScore.rectTransform.localPosition = new Vector3 (120f, -105f);
			comboScore.text = combo + "X";
		} else {
			// With no combo row, the score is centred instead of raised by 30.
			mainScore.rectTransform.localPosition = Vector3.zero;
		}

		TransitionManager.Instance.Animate (_scoreBackground.rectTransform, "localPosition", new Vector3 (0f, 265f), 0.3f, TransitionManager.Ease.LINEAR, TransitionManager.TransitionType.NONE, () => {
			Delayed.Call (1.7f, SlideOut);
		});
	}

	private void SlideOut () {
		TransitionManager.Instance.Animate (_scoreBackground.rectTransform, "localPosition", new Vector3 (-2500f, 265f), 0.3f, TransitionManager.Ease.LINEAR, TransitionManager.TransitionType.NONE, () => {
			// Clearing this flag is what starts the background fade-out in Update.
			_opening = false;
		});
	}

	public override void Update () {
		base.Update ();

		float alpha = _backgroundImage.color.a;
		// While opening, alpha rises by 0.08 per frame and then holds at 1 until SlideOut
		// completes.
		if (_opening) {
			alpha += 0.08f;

			if (alpha > 1f) {
				alpha = 1f;
			}
		} else {
			// At 0.03 per frame, a full fade takes 34 frames before alpha goes negative.
			alpha -= 0.03f;

			if (alpha < 0f) {
				DispatchEnd ();
			}
		}
		_backgroundImage.color = new Color (1f, 1f, 1f, alpha);
	}
}
