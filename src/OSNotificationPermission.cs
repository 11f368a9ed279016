/// <summary>
/// Three notification permission states: NotDetermined, Authorized and Denied.
/// </summary>
public enum OSNotificationPermission { NotDetermined, Authorized, Denied }
