/*
 * Help popup that adds a single "Help" image onto the background provided by BigPopup.
 */
using UnityEngine;

public class HelpLayout : BigPopup
{
    #region Private Variables

    private UnityEngine.UI.Image _decoration;

    #endregion

    #region Public Methods

    public HelpLayout() : base("YARDIM")
    {
        _decoration = UIFactory.GetImage(_background.rectTransform, true, "Help");
    }
    #endregion
}
