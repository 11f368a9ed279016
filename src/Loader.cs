/*
 * Loading indicator: a spinning image and a pulsing "YÜKLENİYOR" label, animated every frame by an
 * Updater while the element is visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loader : AbstractViewElement, IUpdateProxy {
	private Image _loaderImage;
	private Text _loaderText;
	private float _currentAlpha;
	private int _direction = 1;

	public Loader (RectTransform parent) : base (parent) {
		_loaderImage = UIFactory.GetImage (RectTransform, true, "Loader");
		_loaderText = UIFactory.GetText (RectTransform, new Vector2 (155f, 35f), 20, new Color (1f, 1f, 1f, 0.3f));
		_loaderText.text = "YÜKLENİYOR";

		RectTransform.gameObject.AddComponent<Updater> ().Init (this);
	}

	public void Update () {
		if (!Visible) {
			return;
		}
		RectTransform rt = _loaderImage.rectTransform;
		// Rotates the spinner one degree per frame around the z axis.
		rt.localEulerAngles = rt.localEulerAngles - Vector3.forward;

		// Label alpha moves by 0.01 per frame and reverses at 0.7 and at 0.3, so it pulses between
		// about 0.3 and 0.7.
		_loaderText.color = new Color (1f, 1f, 1f, _loaderText.color.a + _direction * 0.01f);
		if (_loaderText.color.a >= 0.7f) {
			_direction = -1;
		} else if (_loaderText.color.a <= 0.3f) {
			_direction = 1;
		}
	}
}
