using CommunityToolkit.Mvvm.Messaging.Messages;

namespace evdania.Hub.UI.Util.Messages;

/// <summary>
///     When the Settings Window to set the proxy should be opened
/// </summary>
internal class OpenProxySettingsMessage : ValueChangedMessage<bool>
{
    /// <summary>
    /// The bool payload is carried through as given.
    /// </summary>
    public OpenProxySettingsMessage(bool value) : base(value)
    {
    }
}
