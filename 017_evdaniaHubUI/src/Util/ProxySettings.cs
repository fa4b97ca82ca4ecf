namespace evdania.Hub.UI.Util;

/// <summary>
///     The proxy part of the hub settings
/// </summary>
public class ProxySettings
{
    /// <summary>
    ///     Connect through the proxy given by <see cref="Url" /> and <see cref="Port" />
    /// </summary>
    public bool UseProxy { get; set; }

    public string? Url { get; set; }

    public int Port { get; set; }

    public string? UserName { get; set; }

    public string? Password { get; set; }
}
