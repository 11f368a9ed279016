/*
 * End-of-balls popup: Init stores the score from its first layout argument, and the close button
 * passes that score on to the game-end state. Clicking the decoration closes the popup and starts
 * a reward video on the current state.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallEndPopup : Popup
{
    private ImageButton _decoration;
    private int _score;

    public BallEndPopup() : base("SmallPopupBackground", "HAKKIN BİTTİ", true)
    {
        _decoration = new ImageButton(_background.rectTransform, "BallEndDecoration");
        _decoration.RectTransform.localPosition = new Vector3(0, -65);
        _decoration.RegisterCallback(AbstractClickable.InteractionType.CLICK, OnDecoration);
    }

    public override void Init(params object[] layoutData)
    {
        base.Init(layoutData);
        // layoutData[0] may be any object whose text is an integer; any other text makes int.Parse
        // throw.
        _score = int.Parse(layoutData[0].ToString());
    }

    protected override void OnCloseButton()
    {
        AppController.Instance.SetState(AppController.GAME_END, _score, null);
    }

    private void OnDecoration()
    {
        LayoutSystem.Instance.CloseCurrent("popup");
        ((GameState)AppController.Instance.CurrentState).PlayRewardVideo();
    }
}
