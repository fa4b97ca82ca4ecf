using CommunityToolkit.Mvvm.Messaging.Messages;

namespace evdania.Hub.UI.Util.Messages;

/// <summary>
///     When the connection state changes or should change
/// </summary>
public class ConnectionStateChangeMessage : ValueChangedMessage<ConnectionState>
{
    /// <summary>
    /// The value carries either the state that was reached or the state that is wanted.
    /// </summary>
    public ConnectionStateChangeMessage(ConnectionState value) : base(value)
    {
    }
}
