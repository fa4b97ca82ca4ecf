using CommunityToolkit.Mvvm.Messaging.Messages;

namespace evdania.Hub.UI.Util.Messages;

/// <summary>
///     Opens the Main Window (Hub) and tells the viewmodel which tab should be selected
/// </summary>
internal class ShowHubWindowMessage : ValueChangedMessage<string>
{
    /// <summary>
    /// The value names the tab that should be selected.
    /// </summary>
    public ShowHubWindowMessage(string value) : base(value)
    {
    }
}
