/*
 * Keeps a list of listeners per event type and calls them when an event of that type is
 * dispatched. The map is created on the first add and dropped whole by RemoveAllListeners, so
 * every reader checks it for null. A type's key is removed when its last listener goes, so a key
 * present in the map always has at least one listener.
 */
using System.Collections.Generic;

public class UnityEventDispatcher : IUnityEventDispatcher
{
    protected IUnityEventDispatcher _target;
    protected Dictionary<string, List<EventListener>> _eventListenerMap;

    public UnityEventDispatcher(IUnityEventDispatcher target = null)
    {
        _target = target;
    }

    #region IUnityEventDispatcher implementation

    public virtual void AddEventListener(string type, EventListener listener)
    {
        // Create hashtable if not already existent
        if (_eventListenerMap == null)
        {
            _eventListenerMap = new Dictionary<string, List<EventListener>>();
        }

        // Create list to hold all listeners of certain event type if not already existent
        List<EventListener> listeners = null;

        if (_eventListenerMap.ContainsKey(type))
        {
            listeners = _eventListenerMap[type];

            // Adding the same listener twice for one type keeps a single entry, so it is called
            // once per dispatch.
            if (!listeners.Contains(listener))
            {
                listeners.Add(listener);
            }
        }
        else
        {
            listeners = new List<EventListener>();
            listeners.Add(listener);
            _eventListenerMap.Add(type, listeners);
        }
    }

    public virtual void RemoveEventListener(string type, EventListener listener)
    {
        if (_eventListenerMap == null)
        {
            return;
        }

        if (!_eventListenerMap.ContainsKey(type))
        {
            return;
        }

        List<EventListener> listeners = _eventListenerMap[type];

        if (listeners.Contains(listener))
        {
            listeners.Remove(listener);
            // Dropping the emptied list keeps HasEventListener meaning at least one listener is
            // registered.
            if (listeners.Count < 1)
                _eventListenerMap.Remove(type);
        }
    }

    public virtual void RemoveAllListeners()
    {
        _eventListenerMap = null;
    }

    public virtual void DispatchEvent(UnityEvent e)
    {
        if (_eventListenerMap == null)
        {
            return;
        }

        if (!HasEventListener(e.type))
        {
            return;
        }

        // An event without a target gets the owner passed to the constructor, such as a
        // BasicEventDispatcher component, or this dispatcher when there is no owner. A target set
        // beforehand is left alone.
        if (e.target == null)
        {
            if (_target != null)
            {
                e.target = _target;
            }
            else
            {
                e.target = this;
            }
        }

        List<EventListener> listeners = _eventListenerMap[e.type];

        // Listeners are copied first, so one that adds or removes listeners while being called
        // does not disturb this loop. Such changes take effect from the next dispatch.
        EventListener[] list = new EventListener[listeners.Count];
        int i = 0;
        foreach (EventListener eventListener in listeners)
        {
            list[i] = eventListener;
            i++;
        }

        foreach (EventListener listener in list)
        {
            listener(e);
        }
    }


    public virtual bool HasEventListener(string type)
    {
        return _eventListenerMap != null && _eventListenerMap.ContainsKey(type);
    }

    public virtual List<EventListener> GetEventListeners(string type)
    {
        if (HasEventListener(type))
        {
            // This returns the live list, so callers changing it change who receives later
            // dispatches.
            return _eventListenerMap[type];
        }

        return null;
    }

    #endregion
}
