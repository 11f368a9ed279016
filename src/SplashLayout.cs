/*
 * Splash screen with a background and start, scoreboard and help buttons. The buttons are created
 * at 1% scale and stay nearly invisible until StartAnimation grows them. Init starts that
 * animation only when its first argument is true. After the buttons appear, the start button
 * pulses without end. The start button's click handler is wired only in OnOpen, so it cannot be
 * pressed before the layout opens. The start and scoreboard buttons change app state only when a
 * connection exists; otherwise they raise a connection error.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SplashLayout: AbstractAnimatable
{
	private Image _background;
	
	private ImageButton _startButton;
	private ImageButton _scoreBoardButton;
	private ImageButton _helpButton;
	
	public SplashLayout()
	{
		var uiCanvas = AssetCache.GetAsset<RectTransform>("UIElements/UICanvas");
		uiCanvas.SetParent(_container);
		_background = uiCanvas.gameObject.AddComponent<Image>();
		_background.sprite = AssetCache.GetAsset<Sprite>("Sprites/SplashBackground");
		_background.rectTransform.sizeDelta = new Vector2(1080, 1920);

		_startButton = new ImageButton(_container, "StartButton");
		_startButton.RectTransform.localPosition = new Vector3(0,-260);
		// At 0.01 scale the button is almost invisible; Animation later scales it to Vector3.one.
		_startButton.RectTransform.localScale = Vector3.one * 0.01f;

		_scoreBoardButton = new ImageButton(_container, "ScoreBoardButton");
		_scoreBoardButton.RectTransform.localPosition = new Vector3(-255,-560);
		_scoreBoardButton.RectTransform.localScale = Vector3.one * 0.01f;
		_scoreBoardButton.RegisterCallback(AbstractClickable.InteractionType.CLICK, OnScoreBoardButton);

		_helpButton = new ImageButton(_container, "HelpButton");
		_helpButton.RectTransform.localPosition = new Vector3(255,-560);
		_helpButton.RectTransform.localScale = Vector3.one * 0.01f;
		_helpButton.RegisterCallback(AbstractClickable.InteractionType.CLICK, OnHelpButton);
	}

	private bool _bypassConnection;
	/// <summary>
	/// With empty data the flag is false and no animation runs. A non-bool first element would
	/// throw at the cast.
	/// </summary>
	public override void Init(params object[] layoutData)
	{
		base.Init(layoutData);
		
		if (layoutData.Length < 1) _bypassConnection = false;
		else _bypassConnection = (bool) layoutData[0];

		if (_bypassConnection)
		{
			StartAnimation();
		}
	}

	public override void StartAnimation()
	{
		Coroutiner.StartCoroutine(Animation());
	}

	/// <summary>
	/// Timeline: start grows from 0 s, help from 0.15 s and scoreboard from 0.30 s, each over 0.3
	/// s. The pulse begins at 0.60 s, when the last grow ends.
	/// </summary>
	private IEnumerator Animation()
	{
		TransitionManager.Instance.Animate(_startButton.RectTransform, "localScale", Vector3.one, 0.3f, TransitionManager.Ease.BACK, TransitionManager.TransitionType.IN_OUT);
		yield return new WaitForSeconds(0.15f);
		TransitionManager.Instance.Animate(_helpButton.RectTransform, "localScale", Vector3.one, 0.3f, TransitionManager.Ease.BACK, TransitionManager.TransitionType.IN_OUT);
		yield return new WaitForSeconds(0.15f);
		TransitionManager.Instance.Animate(_scoreBoardButton.RectTransform, "localScale", Vector3.one,0.3f,  TransitionManager.Ease.BACK, TransitionManager.TransitionType.IN_OUT);
		yield return new WaitForSeconds(0.3f);
		AnimationExpand();
	}

	protected override IEnumerator Opening(bool instant = false, bool reverse = false)
	{
		// Opening finishes at once with no transition; the buttons appear only through the
		// separate Animation.
		OnOpen();
		yield break;
	}

	protected override IEnumerator Closing(bool instant = false, bool reverse = false)
	{
		// The coroutine returns at once, but OnClose runs only when the 0.3 s slide of the
		// container to y = 2000 completes.
		TransitionManager.Instance.Animate(_container, "localPosition", new Vector3(0,2000), 0.3f, TransitionManager.Ease.SINE, TransitionManager.TransitionType.IN, ()=>OnClose());
		yield break;
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		_startButton.RegisterCallback(AbstractClickable.InteractionType.CLICK, OnStartButton);
	}
	
	private void AnimationExpand()
	{
		// Expand and Shrink start each other from their completion callbacks, a 1 s loop (0.5 s up
		// to 1.15, 0.5 s back to 1). Nothing in this class stops that loop.
		TransitionManager.Instance.Animate(_startButton.RectTransform, "localScale", Vector3.one * 1.15f, 0.5f, TransitionManager.Ease.LINEAR, TransitionManager.TransitionType.NONE, ()=>AnimationShrink());
	}
	
	private void AnimationShrink()
	{
		TransitionManager.Instance.Animate(_startButton.RectTransform, "localScale", Vector3.one, 0.5f, TransitionManager.Ease.LINEAR, TransitionManager.TransitionType.NONE, ()=>AnimationExpand());
	}

	private void OnStartButton()
	{
		FxPlayer.Instance.Play("start");
		if(AppController.Instance.Connection.HasConnection)
		{
			AppController.Instance.SetState(AppController.GAME);
		}
		else
		{
			AppController.Instance.DispatchConnectionError();
		}
	}
	
	private void OnScoreBoardButton()
	{
		FxPlayer.Instance.Play("interaction");
		if(AppController.Instance.Connection.HasConnection)
		{
			// "splash" is passed as the scoreboard state's data.
			AppController.Instance.SetState(AppController.SCORE_BOARD,new object[]{"splash"});
		}
		else
		{
			AppController.Instance.DispatchConnectionError();
		}
	}
	
	private void OnHelpButton()
	{
		// JUST_OPEN_NEW opens help in the popup slot and leaves the splash layout as it is
		// underneath.
		LayoutSystem.Instance.SwitchLayout<HelpLayout>("popup", LayoutSystem.SwitchType.JUST_OPEN_NEW, false);
	}

	public override void OnResize()
	{
	}
}
