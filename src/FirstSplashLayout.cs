/*
 * Splash screen whose images and start button are built at 1% scale and then popped to full size
 * one after another by StartAnimation. When the sequence ends, the start button begins an endless
 * pulse and only then accepts clicks, which lead either to the game state or to the connection
 * error path. Opening completes at once, while closing slides the whole container up out of view
 * before reporting OnClose.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FirstSplashLayout : AbstractAnimatable
{
	private Image _background;
	private Image _welcome;
	private Image _wellcomeLine0;
	private Image _wellcomeLine1;
	private Image _wellcomeLine2;
	private Image _playNow;
	private ImageButton _startButton;

	public FirstSplashLayout()
	{
		// The canvas asset is reparented under the layout container and given an Image, so it
		// serves as the 1080×1920 background.
		var container = AssetCache.GetAsset<RectTransform>("UIElements/UICanvas");
		container.SetParent(_container);

		_background = container.gameObject.AddComponent<Image>();
		_background.sprite = AssetCache.GetAsset<Sprite>("Sprites/SplashBackground2");
		_background.rectTransform.sizeDelta = new Vector2(1080, 1920);

		_welcome = UIFactory.GetImage(_container, true, "Wellcome");
		_welcome.rectTransform.localPosition = new Vector3(0, 237);
		// Each element starts at 0.01 scale, which makes it practically invisible until the
		// animation grows it to Vector3.one.
		_welcome.rectTransform.localScale = Vector3.one * 0.01f;

		_wellcomeLine0 = UIFactory.GetImage(_container, true, "WellcomeLine0");
		_wellcomeLine0.rectTransform.localPosition = new Vector3(0, 85);
		_wellcomeLine0.rectTransform.localScale = Vector3.one * 0.01f;

		_wellcomeLine1 = UIFactory.GetImage(_container, true, "WellcomeLine1");
		_wellcomeLine1.rectTransform.localPosition = new Vector3(0, -35);
		_wellcomeLine1.rectTransform.localScale = Vector3.one * 0.01f;

		_wellcomeLine2 = UIFactory.GetImage(_container, true, "WellcomeLine2");
		_wellcomeLine2.rectTransform.localPosition = new Vector3(0, -156);
		_wellcomeLine2.rectTransform.localScale = Vector3.one * 0.01f;

		_playNow = UIFactory.GetImage(_container, true, "PlayNow");
		_playNow.rectTransform.localPosition = new Vector3(0, -658);
		_playNow.rectTransform.localScale = Vector3.one * 0.01f;

		_startButton = new ImageButton(_container, "StartButton");
		_startButton.RectTransform.localPosition = new Vector3(0, -474);
		_startButton.RectTransform.localScale = Vector3.one * 0.01f;
	}

	public override void Init(params object[] layoutData)
	{
		base.Init(layoutData);
	}

	public override void StartAnimation()
	{
		Coroutiner.StartCoroutine(Animation());
	}

	/// <summary>
	/// Each step starts a 0.3 s scale tween and waits 0.3 s before the next one. The header begins
	/// at 0 s, the three lines at 0.3, 0.6 and 0.9 s, the button and play-now image together at 1.2
	/// s, and the pulse plus the click handler at 1.5 s.
	/// </summary>
	private IEnumerator Animation()
	{
		TransitionManager.Instance.Animate(_welcome.rectTransform, "localScale", Vector3.one, 0.3f, TransitionManager.Ease.BACK, TransitionManager.TransitionType.IN_OUT);
		yield return new WaitForSeconds(0.3f);
		TransitionManager.Instance.Animate(_wellcomeLine0.rectTransform, "localScale", Vector3.one, 0.3f, TransitionManager.Ease.BACK, TransitionManager.TransitionType.IN_OUT);
		yield return new WaitForSeconds(0.3f);
		TransitionManager.Instance.Animate(_wellcomeLine1.rectTransform, "localScale", Vector3.one, 0.3f, TransitionManager.Ease.BACK, TransitionManager.TransitionType.IN_OUT);
		yield return new WaitForSeconds(0.3f);
		TransitionManager.Instance.Animate(_wellcomeLine2.rectTransform, "localScale", Vector3.one, 0.3f, TransitionManager.Ease.BACK, TransitionManager.TransitionType.IN_OUT);
		yield return new WaitForSeconds(0.3f);
		TransitionManager.Instance.Animate(_startButton.RectTransform, "localScale", Vector3.one, 0.3f, TransitionManager.Ease.BACK, TransitionManager.TransitionType.IN_OUT);
		TransitionManager.Instance.Animate(_playNow.rectTransform, "localScale", Vector3.one, 0.3f, TransitionManager.Ease.BACK, TransitionManager.TransitionType.IN_OUT);
		yield return new WaitForSeconds(0.3f);
		AnimationExpand();
		// Registering the click handler only here keeps the button inert until it is fully shown.
		_startButton.RegisterCallback(AbstractClickable.InteractionType.CLICK, OnStartButton);
	}

	protected override IEnumerator Opening(bool instant = false, bool reverse = false)
	{
		OnOpen();
		yield break;
	}

	/// <summary>
	/// The coroutine ends at once; OnClose fires from the tween's completion callback after the 0.3
	/// s slide to y = 2000.
	/// </summary>
	protected override IEnumerator Closing(bool instant = false, bool reverse = false)
	{
		TransitionManager.Instance.Animate(_container, "localPosition", new Vector3(0, 2000), 0.3f, TransitionManager.Ease.SINE, TransitionManager.TransitionType.IN, () =>
		{
			OnClose();
		});
		yield break;
	}

	/// <summary>
	/// Expand and shrink start each other from their completion callbacks, so the button cycles
	/// between 1.0 and 1.15 scale, one full cycle per second, and nothing here stops the loop.
	/// </summary>
	private void AnimationExpand()
	{
		TransitionManager.Instance.Animate(_startButton.RectTransform, "localScale", Vector3.one * 1.15f, 0.5f, TransitionManager.Ease.LINEAR, TransitionManager.TransitionType.NONE, () =>
		{
			AnimationShrink();
		});
	}

	private void AnimationShrink()
	{
        TransitionManager.Instance.Animate(_startButton.RectTransform, "localScale", Vector3.one, 0.5f, TransitionManager.Ease.LINEAR, TransitionManager.TransitionType.NONE, () =>
		{
			AnimationExpand();
		});
	}

	private void OnStartButton()
	{
		FxPlayer.Instance.Play("start");
		// Without a connection the game state is not entered, and the controller's connection
		// error dispatch takes over instead.
		if (AppController.Instance.Connection.HasConnection)
		{
			AppController.Instance.SetState(AppController.GAME);
		}
		else
		{
			AppController.Instance.DispatchConnectionError();
		}
	}

	public override void OnResize()
	{
	}
}
