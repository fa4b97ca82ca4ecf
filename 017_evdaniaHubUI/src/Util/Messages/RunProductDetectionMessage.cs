using CommunityToolkit.Mvvm.Messaging.Messages;

namespace evdania.Hub.UI.Util.Messages;

/// <summary>
///     On application startup and when a new item was added
/// </summary>
public class RunProductDetectionMessage : ValueChangedMessage<bool>
{
    /// <summary>
    /// This is sent on startup and again after an item is added, so detection may run more than
    /// once.
    /// </summary>
    public RunProductDetectionMessage(bool value) : base(value)
    {
    }
}
