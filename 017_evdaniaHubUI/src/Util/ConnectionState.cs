namespace evdania.Hub.UI.Util;

/// <summary>
///     How the hub reaches the internet
/// </summary>
public enum ConnectionState
{
    NotConnected,
    DirectlyConnected,
    AutoProxyConnected,
    CustomProxyConnected
}
