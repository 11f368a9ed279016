/*
 * Builds and runs the in-game screen: a video player, two answer buttons, a skip button, and
 * score, combo and position counters over a fixed background. ShowContent loads a video. The
 * player then calls Show, which slides the widgets in, unlocks input and starts playback. An
 * answer or skip click locks input and dispatches onPositive, onNegative or onSkip. Success or
 * Fail updates the counters and plays an effect whose End resumes the player, and End hides
 * everything and dispatches onEndVideo after a short delay. The shared _buttonLock flag lets
 * through only one answer or skip click until input is unlocked again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GameLayout : AbstractLayout, IUnityEventDispatcher
{
    #region Private Variables

    private Text _scoreText;
    private Text _comboText;
    private Text _positionText;
    private TextCounter _scoreCounter;
    private TextCounter _positionCounter;
    private TextCounter _comboCounter;
    private BallCrosses _ballCrosses;
    private ImageButton _backButton;
    private ImageButton _settingsButton;
    private ImageButton _skipButton;
    private GameButton _positiveButton;
    private GameButton _negativeButton;
    private Loader _loader;
    private VideoPlayer _player;
	/// <summary>
	/// Every IUnityEventDispatcher call on this layout lands here; it is created first in the
	/// constructor and is handed this layout.
	/// </summary>
	private UnityEventDispatcher _dispatcher;

    /// <summary>
    /// While true, the answer and skip handlers return at once. HideContent and each accepted click
    /// set it; only Show's finished slide-in and ButtonLock clear it.
    /// </summary>
    private bool _buttonLock;

    #endregion

    public GameLayout ()
    {
		_dispatcher = new UnityEventDispatcher(this);

        // The full-screen background is sized to the 1080x1920 layout and added before every other
        // widget, so later siblings draw above it.
        RectTransform background = AssetCache.GetAsset<RectTransform>("UIElements/UICanvas");
        background.SetParent(_container);
        Image image = background.gameObject.AddComponent<Image>();
        image.sprite = AssetCache.GetAsset<Sprite>("Sprites/GameBackground");
        image.rectTransform.sizeDelta = new Vector2(1080, 1920);

        _backButton = new ImageButton(_container, "BackButton");
        _backButton.RectTransform.localPosition = new Vector3(-440, 870);
        _backButton.RegisterCallback(AbstractClickable.InteractionType.CLICK, OnBackButton);

        _settingsButton = new ImageButton(_container, "SettingsButton");
        _settingsButton.RectTransform.localPosition = new Vector3(440, 870);
        _settingsButton.RegisterCallback(AbstractClickable.InteractionType.CLICK, OnSettingsButton);

        _scoreText = UIFactory.GetText(_container, new Vector2(180, 70), 60, ColorUtil.HexToColor("ffb80a"), TextAnchor.MiddleLeft);
        _scoreText.rectTransform.localPosition = new Vector3(-320, 651);
        _scoreText.text = "0";

        _comboText = UIFactory.GetText(_container, new Vector2(120, 70), 60, ColorUtil.HexToColor("ffb80a"), TextAnchor.MiddleLeft);
        _comboText.rectTransform.localPosition = new Vector3(-60, 651);
        _comboText.text = "0";

        _positionText = UIFactory.GetText(_container, new Vector2(120, 70), 60, ColorUtil.HexToColor("ffb80a"), TextAnchor.MiddleLeft);
        _positionText.rectTransform.localPosition = new Vector3(207, 651);
        _positionText.text = "0";

        _ballCrosses = new BallCrosses(_container);
        _ballCrosses.RectTransform.localPosition = new Vector3(325, 667);

        _loader = new Loader(_container);
        _loader.RectTransform.localPosition = new Vector3(0, -110);

        // Show and End are handed to the player as callbacks; the player starts parked above the
        // layout at y 1500, where HideContent also sends it.
        _player = new VideoPlayer(_container, Show, End);
        _player.RectTransform.localPosition = new Vector3(0, 1500);

        // Both answer buttons and the skip button start at y -1500, the hidden spot HideContent
        // returns them to; Show spreads them to -300, -550 and -878.
        _positiveButton = new GameButton("GOL OLUR", _container);
        _positiveButton.RectTransform.localPosition = new Vector3(0, -1500);
        _negativeButton = new GameButton("KAÇIRIR", _container);
        _negativeButton.RectTransform.localPosition = new Vector3(0, -1500);

        _skipButton = new ImageButton(_container, "SkipButton");
        _skipButton.RectTransform.localPosition = new Vector3(0, -1500);
        _skipButton.RegisterCallback(AbstractClickable.InteractionType.CLICK, OnSkipButton);

        _positiveButton.RegisterCallback(AbstractClickable.InteractionType.CLICK, OnPositiveButton);
        _negativeButton.RegisterCallback(AbstractClickable.InteractionType.CLICK, OnNegativeButton);

        // Reset just below sets the combo counter to 1, while score and position stay at 0.
        _scoreCounter = new TextCounter(_scoreText, 0, string.Empty, string.Empty);
        _positionCounter = new TextCounter(_positionText, 0, string.Empty, string.Empty);
        _comboCounter = new TextCounter(_comboText, 0, string.Empty, string.Empty);
        Reset();
    }

    public override void Init(params object[] layoutData)
    {
        base.Init(layoutData);
    }

    #region Public Methods

    /// <summary>
    /// Reads only the loader's visibility: it is true once Show hides the loader and false again
    /// from HideContent onward.
    /// </summary>
    public bool PlayerVisible
    {
        get
        {
            return !_loader.Visible;
        }
    }

    /// <summary>
    /// Reset the layout.
    /// </summary>
    public void Reset()
    {
        // Combo restarts at 1, the same value Fail restores; HideContent also locks input and
        // moves every widget to its hidden position.
        _scoreCounter.Set(0);
        _comboCounter.Set(1);
        _positionCounter.Set(0);
        _ballCrosses.Reset();
        _skipButton.Visible = false;
        HideContent();

        // The settings button is offered only while a Facebook session is logged in; LogOut hides
        // it again.
        _settingsButton.Visible = Facebook.Unity.FB.IsLoggedIn;
    }

    public void Success(bool answer, int score, int combo)
    {
        // The score counter is appended to while the combo counter is set outright. The player's
        // Continue is called only when the effect dispatches End.
        _scoreCounter.Append(score);
        _comboCounter.Set(combo);
        Effect effect = new PositiveEffect(_container, score, combo);
        effect.AddEventListener("End", (_) =>
        {
            _player.Continue();
        });

        // SetAsLastSibling moves the chosen answer's button last among the container's children,
        // so it draws on top of them.
        if (answer)
            _positiveButton.RectTransform.SetAsLastSibling();
        else
            _negativeButton.RectTransform.SetAsLastSibling();
    }

    public void Fail(bool answer)
    {
        // Counts a miss on the ball crosses and drops the combo back to 1; as in Success, the
        // player continues only after the effect's End event.
        _ballCrosses.Increment();
        _comboCounter.Set(1);
        Effect effect = new NegativeEffect(_container);
        effect.AddEventListener("End", (_) =>
        {
            _player.Continue();
        });
        if (answer)
            _positiveButton.RectTransform.SetAsLastSibling();
        else
            _negativeButton.RectTransform.SetAsLastSibling();
    }

    public void HideContent()
    {
        // Input is locked before anything moves, so no answer is taken during the slide-out or
        // while the next video loads.
        _buttonLock = true;
        _loader.Visible = true;

        //transition out
        TransitionManager.Instance.Animate(_player.RectTransform, "localPosition", new Vector3(0, 1500), 0.35f, TransitionManager.Ease.SINE, TransitionManager.TransitionType.IN);
        TransitionManager.Instance.Animate(_positiveButton.RectTransform, "localPosition", new Vector3(0, -1500), 0.35f, TransitionManager.Ease.SINE, TransitionManager.TransitionType.IN);
        TransitionManager.Instance.Animate(_negativeButton.RectTransform, "localPosition", new Vector3(0, -1500), 0.35f, TransitionManager.Ease.SINE, TransitionManager.TransitionType.IN);
        // The restyle hangs on the last of four 0.35 s slides, so the buttons get the yellow
        // sprite and dark label back once they reach the hidden spot. This undoes ShowResult's
        // green or red.
        TransitionManager.Instance.Animate(_skipButton.RectTransform, "localPosition", new Vector3(0, -1500), 0.35f, TransitionManager.Ease.SINE, TransitionManager.TransitionType.IN, () =>
        {
            _positiveButton.ChangeSprite("YellowButton");
            _negativeButton.ChangeSprite("YellowButton");
            _positiveButton.LabelColor = ColorUtil.HexToColor("0a1c4d");
            _negativeButton.LabelColor = ColorUtil.HexToColor("0a1c4d");
        });
    }
    public void ShowContent(string url, int length)
    {
        // This only starts loading; the content appears when the player calls Show. Each call
        // appends 1 to the position counter.
        _player.InitVideo(url, length);
        _positionCounter.Append(1);
    }
    private void Show()
    {
        // Hiding the loader flips PlayerVisible to true; each widget then slides to its on-screen
        // spot.
        _loader.Visible = false;
        // transition in
        TransitionManager.Instance.Animate(_player.RectTransform, "localPosition", new Vector3(0, 250), 0.35f, TransitionManager.Ease.SINE, TransitionManager.TransitionType.OUT);
        TransitionManager.Instance.Animate(_positiveButton.RectTransform, "localPosition", new Vector3(0, -300), 0.35f, TransitionManager.Ease.SINE, TransitionManager.TransitionType.OUT);
        TransitionManager.Instance.Animate(_negativeButton.RectTransform, "localPosition", new Vector3(0, -550), 0.35f, TransitionManager.Ease.SINE, TransitionManager.TransitionType.OUT);
        // Input unlocks and playback starts only when the skip button's slide-in completes, so no
        // answer lands while the widgets are still moving.
        TransitionManager.Instance.Animate(_skipButton.RectTransform, "localPosition", new Vector3(0, -878), 0.35f, TransitionManager.Ease.SINE, TransitionManager.TransitionType.OUT, () =>
        {
            _buttonLock = false;
            _player.StartVideo();
        });
    }
    private void End()
    {
        HideContent();
        // The 0.3 s delay lets most of the 0.35 s slide-out run before listeners get onEndVideo.
        Delayed.Call(0.3f, () =>
        {
            DispatchEvent(new UnityEvent("onEndVideo"));
        });
    }

    public void ShowResult(bool result, bool answer)
    {
        // Only the button matching answer is recoloured: green when result equals answer, red
        // otherwise. For example, answer false with result false turns the negative button green,
        // and answer true with result false turns the positive button red.
        if (answer)
        {
            _positiveButton.LabelColor = Color.white;

            if (result)
            {
                _positiveButton.ChangeSprite("GreenButton");
            }
            else
            {
                _positiveButton.ChangeSprite("RedButton");
            }
        }
        else
        {
            _negativeButton.LabelColor = Color.white;

            if (!result)
            {
                _negativeButton.ChangeSprite("GreenButton");
            }
            else
            {
                _negativeButton.ChangeSprite("RedButton");
            }
        }
    }

    public void ShowSkipButton()
    {
        _skipButton.Visible = true;
    }

    public void HideSkipButton()
    {
        // Unlike ShowSkipButton, hiding the skip button also hides all content and locks input.
        _skipButton.Visible = false;
        HideContent();
    }

    public void ButtonLock(bool value)
    {
        // Lets the owner lock or release answer and skip input directly, outside the Show and
        // HideContent cycle.
        _buttonLock = value;
    }

    public void LogOut()
    {
        _settingsButton.Visible = false;
    }

    #endregion
    #region Protected Methods
    protected override System.Collections.IEnumerator Opening(bool instant = false, bool reverse = false)
    {
        // There is no transition. OnOpen runs as soon as the iterator is first advanced, and the
        // iterator finishes on that same step; Closing below does the same with OnClose.
        OnOpen();
        yield break;
    }

    protected override System.Collections.IEnumerator Closing(bool instant = false, bool reverse = false)
    {
        OnClose();
        yield break;
    }
    #endregion

    #region Event Handlers

    private void OnSkipButton()
    {
        // Shares the answer buttons' lock, so skipping is refused while content is hidden or after
        // an answer or skip.
        if (_buttonLock)
            return;
        _buttonLock = true;
        DispatchEvent(new UnityEvent("onSkip"));
    }
    private void OnBackButton()
    {
        // Cancels the video controller's loading before switching the app to the splash state.
        VideoController.Instance.StopLoadConvo();
        AppController.Instance.SetState(AppController.SPLASH);
    }

    private void OnSettingsButton()
    {
        LayoutSystem.Instance.SwitchLayout<SettingsPopup>("popup", LayoutSystem.SwitchType.SAME_TIME);
    }

    private void OnPositiveButton()
    {
        if (_buttonLock)
            return;
        // The player hears of the answer before the lock is set and the event goes out; a second
        // click stops at the lock check above.
        _player.Answered();
        _buttonLock = true;
        DispatchEvent(new UnityEvent("onPositive"));
    }

    private void OnNegativeButton()
    {
        if (_buttonLock)
            return;
        _player.Answered();
        _buttonLock = true;
        DispatchEvent(new UnityEvent("onNegative"));
    }


    #endregion

	#region IUnityEventDispatcher implementation

	/// <summary>
	/// Each IUnityEventDispatcher member forwards to _dispatcher, so listeners added here receive
	/// the events this layout dispatches.
	/// </summary>
	public virtual void AddEventListener (string type, EventListener listener)
	{
		_dispatcher.AddEventListener(type, listener);
	}

	public virtual void RemoveEventListener (string type, EventListener listener)
	{
		_dispatcher.RemoveEventListener(type, listener);
	}

	public virtual void RemoveAllListeners ()
	{
        _dispatcher.RemoveAllListeners();
	}

	public virtual void DispatchEvent (UnityEvent e)
	{
		_dispatcher.DispatchEvent(e);
	}

	public virtual bool HasEventListener (string type)
	{
		return _dispatcher.HasEventListener(type);
	}

	public virtual List<EventListener> GetEventListeners (string type)
	{
		return _dispatcher.GetEventListeners(type);
	}

	#endregion

    /// <summary>
    /// Nothing is laid out again; all positions are fixed values on the 1080x1920 layout.
    /// </summary>
    public override void OnResize()
    {
        
    }
}
