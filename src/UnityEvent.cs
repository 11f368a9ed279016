/// <summary>
/// An event carrying a type string and the object it came from. The target stays null until
/// UnityEventDispatcher.DispatchEvent fills it in, unless the sender sets one first.
/// </summary>
public class UnityEvent
{
    private IUnityEventDispatcher _target;
    private string _type;

    #region constructor
    public UnityEvent(string type)
    {
        this._type = type;
    }
    #endregion

    #region public properties

    public string type
    {
        get { return _type; }
    }

    public IUnityEventDispatcher target
    {
        get { return _target; }
        set { _target = value; }
    }

    #endregion

    #region override methods

    public override string ToString()
    {
        return "[UnityEvent] type:" + _type + " target:" + _target;
    }

    #endregion
}
