using System.Collections.Generic;

/// <summary>
/// Receives the dispatched event object.
/// </summary>
public delegate void EventListener(UnityEvent e);

/// <summary>
/// Listeners are grouped by a string event type. DispatchEvent calls every listener registered for
/// that event's type.
/// </summary>
public interface IUnityEventDispatcher
{
    /// <summary>
    ///     Adds event listener.
    /// </summary>
    /// <param name="type">Type. Event type.</param>
    /// <param name="listener">Listener. Listener delegate for event type.</param>
    void AddEventListener(string type, EventListener listener);

    /// <summary>
    ///     Removes the event listener.
    /// </summary>
    /// <param name="type">Type. Event type.</param>
    /// <param name="listener">Listener. Listener delegate for event type.</param>
    void RemoveEventListener(string type, EventListener listener);

    /// <summary>
    ///     Removes all listeners of EventDispatcher.
    /// </summary>
    void RemoveAllListeners();

    /// <summary>
    ///     Dispatches the event, calls event handler delegate of event type specified by event type on all event handlers
    ///     registered for it.
    /// </summary>
    /// <param name="e">E. UnityEvent object.</param>
    void DispatchEvent(UnityEvent e);

    /// <summary>
    ///     Check if event adapter has any event listeners for event type specified.
    /// </summary>
    /// <returns><c>true</c>, if event listener was heared, <c>false</c> otherwise.</returns>
    /// <param name="type">Type of event.</param>
    bool HasEventListener(string type);

    /// <summary>
    ///     Gets the event listeners of an event type.
    /// </summary>
    /// <param name="type">Type of event.</param>
    /// <returns>The event listeners.</returns>
    List<EventListener> GetEventListeners(string type);
}
