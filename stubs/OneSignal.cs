// Stand-in for the OneSignal push plug-in: StartInit keeps the app id, the builder keeps the
// notification-opened handler; nothing is ever pushed.

public class OneSignal
{
    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    private static string _appId;
    private static NotificationOpened _notificationOpened;

    public static string AppId
    {
        get { return _appId; }
    }

    public static NotificationOpened NotificationOpenedHandler
    {
        get { return _notificationOpened; }
    }

    public static Builder StartInit(string appId)
    {
        _appId = appId;
        return new Builder();
    }

    public class Builder
    {
        public Builder HandleNotificationOpened(NotificationOpened handler)
        {
            _notificationOpened = handler;
            return this;
        }

        public void EndInit()
        {
            UnityEngine.Debug.Log("OneSignal initialised: " + _appId);
        }
    }
}

public class OSNotificationOpenedResult
{
}
