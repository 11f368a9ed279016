/*
 * Plays a one-shot sparkle animation. The constructor plays the "fireworks" sound, loads 20 frames
 * and attaches a FixedUpdater. Update steps through the frames and destroys the GameObject after
 * the last one.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Firework : AbstractViewElement, IUpdateProxy {
	#region Variables
    private Image _image;

    private int _currentFrame;

    private List<Sprite> _sprites;

	private int _counter;

	/// <summary>
	/// A frame advances only when _counter equals this value, so with 2 each frame lasts three
	/// updates.
	/// </summary>
	private int _splitter = 2;
	#endregion

    public Firework (RectTransform parent) : base (parent) {
		FxPlayer.Instance.Play ("fireworks");

		RectTransform.SetParent (parent);
		RectTransform.localScale = Vector3.one;

        _sprites = new List<Sprite> ();
        for (int i = 0; i < 40; i += 2) {
            // Loads every second numbered sprite: i from 0 to 38 gives suffixes 52 to 90.
            _sprites.Add (Resources.Load<Sprite> ("Sprites/Firework/sparkle00" + (i + 52)));
        }

        _image = RectTransform.gameObject.AddComponent<Image> ();
        _image.sprite = _sprites [0];
        _image.SetNativeSize ();

        RectTransform.gameObject.AddComponent<FixedUpdater> ().Init (this);
    }

	public void Update () {
		if (_splitter != _counter) {
			_counter++;
			return;
		}

		_counter = 0;
		
		_currentFrame++;
		// 20 matches the number of sprites loaded in the constructor.
		if (_currentFrame >= 20) {
			GameObject.Destroy (RectTransform.gameObject);
		} else {
			_image.sprite = _sprites [_currentFrame];
		}
	}
}
