/*
 * Shows a message and one labelled button; pressing the button closes the popup and then runs the
 * callback given to Init, if there is one.
 */
using UnityEngine;
using UnityEngine.UI;

public class ErrorPopup : Popup
{
    private Text _message;
    private GameButton _button;
    private VoidCallback _callback;

    public ErrorPopup() : base("SmallPopupBackground", "BAĞLANTI HATASI")
    {
        _message = UIFactory.GetText(_background.rectTransform, new Vector2(900, 300), 60, Color.white);
        _message.rectTransform.localPosition = new Vector3(0, 50);

        _button = new GameButton(string.Empty, _background.rectTransform);
        _button.LabelFontSize = 80;
        _button.RectTransform.localScale = Vector3.one * 0.85f;
        _button.RectTransform.localPosition = new Vector3(0, -200);
        _button.RegisterCallback(AbstractClickable.InteractionType.CLICK, OnButton);
    }

    /// <summary>
    /// Expects layoutData as message, button label and callback; a third item that is null or not a
    /// VoidCallback leaves no callback.
    /// </summary>
    public override void Init(params object[] layoutData)
    {
        base.Init(layoutData);

        _message.text = layoutData[0].ToString();
        _button.Label = layoutData[1].ToString();
        _callback = layoutData[2] as VoidCallback;
    }

    private void OnButton()
    {
        // Closing comes first, so the callback runs after the popup has been dismissed.
        LayoutSystem.Instance.CloseCurrent("popup");

        if (_callback != null)
        {
            _callback();
        }
    }
}
