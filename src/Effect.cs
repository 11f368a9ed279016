/*
 * Base for background flash effects. It creates a transparent image from the given sprite,
 * attaches an Updater that calls the overridable Update, and forwards all listener methods to a
 * UnityEventDispatcher. Subclasses animate the image in Update and call DispatchEnd when done,
 * which fires an "End" event and then destroys the effect's GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Effect : AbstractViewElement, IUpdateProxy, IUnityEventDispatcher {
	protected Image _backgroundImage;

	private UnityEventDispatcher _dispatcher;

	public Effect (RectTransform parent, string sprite) : base (parent) {
		_backgroundImage = UIFactory.GetImage (RectTransform, true, sprite);
		// Starts fully transparent; subclasses raise the alpha in Update.
		_backgroundImage.color = new Color (1f, 1f, 1f, 0f);

		_dispatcher = new UnityEventDispatcher (this);

		RectTransform.localScale = Vector3.one;

		RectTransform.gameObject.AddComponent<Updater> ().Init (this);
	}

	public virtual void Update () {

	}

	protected void DispatchEnd () {
		// The event goes out before Destroy, so listeners run while the object still exists.
		DispatchEvent (new UnityEvent ("End"));
		GameObject.Destroy (RectTransform.gameObject);
	}

	public virtual void AddEventListener (string type, EventListener listener) {
		_dispatcher.AddEventListener (type, listener);
	}

	public virtual void RemoveEventListener (string type, EventListener listener) {
		_dispatcher.RemoveEventListener (type, listener);
	}

	public virtual void RemoveAllListeners () {
		_dispatcher.RemoveAllListeners ();
	}

	public virtual void DispatchEvent (UnityEvent e) {
		_dispatcher.DispatchEvent (e);
	}

	public virtual bool HasEventListener (string type) {
		return _dispatcher.HasEventListener (type);
	}

	public virtual List<EventListener> GetEventListeners (string type) {
		return _dispatcher.GetEventListeners (type);
	}
}
