using System.Reactive;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace evdania.Hub.UI.Util.Messages;

/// <summary>
///     Windows is shut down (additional layer to SystemEvents.SessionEnding, so the viewmodels can be informed)
/// </summary>
/// <see cref="InformSystemEvents" />
public class WindowsShutdownMessage : ValueChangedMessage<Unit>
{
    /// <summary>
    /// Unit carries no data; only the arrival of the message matters.
    /// </summary>
    public WindowsShutdownMessage(Unit value) : base(value)
    {
    }
}
