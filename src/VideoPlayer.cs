/*
 * Muted player for a local video file with an optional cut-off point. InitVideo loads the file;
 * when the first frame is ready, the ready callback runs and playback stops until StartVideo is
 * called. With a non-negative length, each Update pauses playback at that position and shows a
 * replay button, until Answered or Continue lifts the stop. The next button and the natural end of
 * the video both call the end callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class VideoPlayer : AbstractViewElement, IUpdateProxy
{
    private MediaPlayerCtrl _ctrl;
    private RawImage _playerContainer;
    private ImageButton _startButton;
    private bool _autoPlay;
    private bool _answered;
    private int _length;
    private VoidCallback _readyCallback;
    private VoidCallback _endCallback;
    private ImageButton _nextButton;

    public VideoPlayer(RectTransform parent, VoidCallback readyCallback, VoidCallback endCallback) : base(parent)
    {
        var shadow = UIFactory.GetImage(RectTransform, true, "PlayerShadow");
        shadow.rectTransform.localPosition = new Vector3(0, -323);

        _startButton = new ImageButton(RectTransform, "StartButton");
        _startButton.RectTransform.localScale = Vector3.one  * 0.5f;
        _startButton.Visible = false;

        _ctrl = AssetCache.GetAsset<MediaPlayerCtrl>("UIElements/VideoPlayer");
        _ctrl.gameObject.transform.SetParent(RectTransform);
        // Index 1 places the video above the shadow and below the start button, so the button
        // draws on top of it.
        _ctrl.gameObject.transform.SetSiblingIndex(1);
        _ctrl.gameObject.transform.localScale = Vector3.one;
        _ctrl.gameObject.transform.localPosition = Vector3.zero;

        _readyCallback = readyCallback;
        _endCallback = endCallback;

        _startButton.RegisterCallback(AbstractClickable.InteractionType.CLICK, OnStartButton);

        // Attaches an Updater initialised with this instance as its IUpdateProxy.
        RectTransform.gameObject.AddComponent<Updater>().Init(this);

        _nextButton = new ImageButton(RectTransform, "button-next-video");
        _nextButton.RectTransform.localScale = Vector3.one;
        _nextButton.RectTransform.localPosition = new Vector3(353, -262);
        _nextButton.RegisterCallback(AbstractClickable.InteractionType.CLICK, OnNext);
        _nextButton.Visible = false;
    }

    public void InitVideo(string videoUrl, int length = -1)
    {
        _length = length;

        _startButton.Visible = false;
        _nextButton.Visible = false;
        var path = "file://" + Application.persistentDataPath + "/" + videoUrl;
        _ctrl.Stop();
        _ctrl.OnVideoFirstFrameReady = OnFirstFrameReady;
        _ctrl.OnEnd = OnEnd;
        _ctrl.m_bAutoPlay = true;
        _ctrl.SetVolume(0);
        _ctrl.Load(path);

        // Reset here so the new video can again be paused at its cut-off.
        _answered = false;
    }

    public void StartVideo()
    {
        _ctrl.SeekTo(0);
        _ctrl.Play();
        
        _startButton.Visible = false;
    }

    public void Continue()
    {
        // -1 turns off the cut-off check in Update for the rest of this video.
        _length = -1;
        _startButton.Visible = false;
        _ctrl.Play();

        _nextButton.Visible = true;
    }

    public void Answered()
    {
        _ctrl.Pause();
        _answered = true;
    }

    public void Update()
    {
        if (_length < 0)
        {
            return;
        }

        // Pausing only when not already paused and not answered keeps this from firing again every
        // frame or overriding Answered.
        if (_ctrl.GetSeekPosition() >= _length && _ctrl.GetCurrentState() != MediaPlayerCtrl.MEDIAPLAYER_STATE.PAUSED && !_answered)
        {
            _ctrl.Pause();
            _startButton.Visible = true;
        }
    }

    private void OnStartButton()
    {
        _ctrl.SeekTo(0);
        _ctrl.Play();
        _startButton.Visible = false;
    }

    private void OnEnd()
    {
        _endCallback();
    }

    private void OnNext()
    {
        _ctrl.Stop();
        OnEnd();
    }

    private void OnFirstFrameReady()
    {
        _readyCallback();
        // Stopping right after the callback undoes the autoplay set in InitVideo, so playback
        // waits for StartVideo.
        _ctrl.Stop();
        _startButton.Visible = false;
    }
}
