/*
 * Image button with a text label whose Active flag swaps the sprite and the label colour and also
 * gates pointer handling.
 */
using UnityEngine;

public class TabButton : ImageButton
{
    private bool _active;
    private UnityEngine.UI.Text _label;

    public TabButton(RectTransform parent, string label) : base(parent, "ScoreBoardTabActive")
    {
        _label = UIFactory.GetText(RectTransform, new Vector2(530, 90), 40, Color.black);
        _label.text = label;
    }

    public bool Active
    {
        get
        {
            return _active;
        }
        set
        {
            _active = value;
            if (_active)
            {
                ChangeSprite("ScoreBoardTabActive");
                _label.color = Color.black;
            }
            else
            {
                ChangeSprite("ScoreBoardTabPassive");
                _label.color = ColorUtil.HexToColor("8b82a1");
            }
        }
    }

    /// <summary>
    /// Inactive tabs drop every pointer event. Since _active starts false, clicks are ignored until
    /// Active is set to true, even though the active sprite shows from construction.
    /// </summary>
    protected override void HandlePointerEvent(InteractionType type)
    {
        if (!_active)
        {
            return;
        }

        base.HandlePointerEvent(type);
    }
}
