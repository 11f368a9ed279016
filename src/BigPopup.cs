/// <summary>
/// Popup using the large background; subclasses supply only the header text.
/// </summary>
public abstract class BigPopup : Popup
{
	protected BigPopup(string header) : base("BigPopupBackground", header, true)
	{
    }
}
