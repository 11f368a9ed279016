/*
 * Receives EventSystem pointer down, up and click callbacks and forwards each one to the
 * AbstractClickable passed to Init. Init must run before any pointer event, because the handlers
 * call _clickable without a null check.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PointerEventHandler : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler {
    #region Variables
    private AbstractClickable _clickable;
    private bool _enter = false;
    #endregion

    #region Methods
    public void Init (AbstractClickable master) {
        _clickable = master;
    }

    public void OnPointerDown (PointerEventData eventData) {
		_clickable.OnPointerDown ();
	}

	public void OnPointerUp (PointerEventData eventData) {
        _clickable.OnPointerUp ();
	}

	public void OnPointerClick (PointerEventData eventData) {
		_clickable.OnPointerClick ();
	}
    #endregion
}
