/*
 * Abstract base for popups. It puts a half-transparent black full-screen overlay behind a
 * background image taken at its sprite's native size, with a header and an optional close button
 * placed 130 units in from the top edge. Opening scales the background from 0.01 up to full size
 * with a back ease and calls OnOpen when done, while Closing shrinks it back and then calls
 * OnClose. Subclasses change what the close button does by overriding OnCloseButton.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public abstract class Popup : AbstractLayout
{
    #region Private variables

    protected Image _background;
    protected Text _headerText;

    #endregion

    #region Constructor

    protected Popup(string backgroundSprite, string header, bool hasCloseButton = true)
    {
        // The overlay is created before the background, so it sits behind it and darkens the
        // screen around the popup.
        var image = UIFactory.GetImage(_container, new Vector2(1080, 1920), null);
        image.color = new Color(0, 0, 0, 0.5f);

        RectTransform background = AssetCache.GetAsset<RectTransform>("UIElements/UICanvas");
        background.SetParent(_container);
        _background = background.gameObject.AddComponent<Image>();
        _background.sprite = AssetCache.GetAsset<Sprite>("Sprites/" + backgroundSprite);
        // Native size lets the sprite set the popup's dimensions, and the close button and header
        // below are laid out from them.
        _background.SetNativeSize();

        if (hasCloseButton)
        {
            ImageButton button = new ImageButton(_background.rectTransform, "CloseButton");
            // Top-right corner, inset 130 on each axis: a 900x1600 background puts the button at
            // (320, 670).
            button.RectTransform.localPosition = new Vector3(_background.rectTransform.sizeDelta.x / 2 - 130, _background.rectTransform.sizeDelta.y / 2 - 130);
            button.RegisterCallback(AbstractClickable.InteractionType.CLICK, OnCloseButton);
        }
        // The header spans the background width less 130 on each side, for example 640 wide on a
        // 900-wide sprite, centred at the close button's height.
        _headerText = UIFactory.GetText(_background.rectTransform, new Vector2(_background.rectTransform.sizeDelta.x - 260, 90), 72, ColorUtil.HexToColor("ffb80a"), TextAnchor.MiddleCenter, false);
        _headerText.rectTransform.localPosition = new Vector3(0, _background.rectTransform.sizeDelta.y / 2 - 130);
        _headerText.text = header;
    }

    #endregion

    #region Protected Methods


    protected override IEnumerator Opening(bool instant = false, bool reverse = false)
    {
        // Scale is forced to 0.01 before animating, so every opening starts from the same small
        // size; OnOpen waits for the 0.3 s animation.
        _background.rectTransform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        TransitionManager.Instance.Animate(_background.rectTransform, "localScale", Vector3.one, 0.3f, TransitionManager.Ease.BACK, TransitionManager.TransitionType.OUT, () =>
        {
            OnOpen();
        });
        yield break;
    }

    protected override IEnumerator Closing(bool instant = false, bool reverse = false)
    {
        TransitionManager.Instance.Animate(_background.rectTransform, "localScale", Vector3.one * 0.01f, 0.3f, TransitionManager.Ease.BACK, TransitionManager.TransitionType.IN, () =>
        {
            OnClose();
        });
        yield break;
    }

    protected virtual void OnCloseButton()
    {
        // Closes whichever layout is current on the popup layer.
        LayoutSystem.Instance.CloseCurrent("popup");
    }
    #endregion

    public override void OnResize()
    {
        
    }
}
