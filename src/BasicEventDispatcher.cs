/*
 * A MonoBehaviour base that forwards every IUnityEventDispatcher call to an inner
 * UnityEventDispatcher, using this component as the default event target. The inner dispatcher is
 * only created in Awake, so any listener or dispatch call needs Awake to have run first.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class BasicEventDispatcher : MonoBehaviour, IUnityEventDispatcher
{
    protected UnityEventDispatcher _dispatcher;

    protected BasicEventDispatcher()
    {
    }

    private void Awake()
    {
        OnAwake();
    }

    protected void OnAwake()
    {
        // Passing this component means events dispatched without a target report this component
        // rather than the inner dispatcher.
        _dispatcher = new UnityEventDispatcher(this);
    }

    #region IUnityEventDispatcher implementation

    public virtual void AddEventListener(string type, EventListener listener)
    {
        _dispatcher.AddEventListener(type, listener);
    }

    public virtual void RemoveEventListener(string type, EventListener listener)
    {
        _dispatcher.RemoveEventListener(type, listener);
    }

    public virtual void RemoveAllListeners()
    {
        _dispatcher.RemoveAllListeners();
    }

    public virtual void DispatchEvent(UnityEvent e)
    {
        _dispatcher.DispatchEvent(e);
    }

    public virtual bool HasEventListener(string type)
    {
        return _dispatcher.HasEventListener(type);
    }

    public virtual List<EventListener> GetEventListeners(string type)
    {
        return _dispatcher.GetEventListeners(type);
    }

    #endregion
}
