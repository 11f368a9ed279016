/// <summary>
/// An event whose type is usually one of the shared string names below, so listeners and
/// dispatchers can agree on type keys through UnityEventDispatcher.
/// </summary>
public class DefaultEvent : UnityEvent
{
    public const string ADD = "add";
    public const string REMOVE = "remove";
    public const string CHANGE = "change";
    public const string UPDATE = "update";
    public const string INIT = "init";
    public const string START = "start";
    public const string STOP = "stop";
    public const string OPEN = "open";
    public const string CLOSE = "close";
    public const string BACK = "back";
    public const string SELECT = "select";
    public const string DESELECT = "deselect";
    public const string COMPLETE = "complete";

    public DefaultEvent(string type):base(type)
    {
    }
}
