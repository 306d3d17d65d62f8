/// <summary>
/// Контекст подключения: сессия устройства и признак активности
/// </summary>
internal sealed class ConnectionContext
{
    /// <summary>
    /// Session is held by reference, so changes to it are seen by every other holder of that
    /// session.
    /// </summary>
    public DeviceSession Session;
    public bool IsActive;

    public ConnectionContext(DeviceSession session, bool isActive)
    {
        Session = session;
        IsActive = isActive;
    }
}
