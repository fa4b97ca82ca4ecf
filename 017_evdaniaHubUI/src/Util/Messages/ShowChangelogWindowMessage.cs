using CommunityToolkit.Mvvm.Messaging.Messages;

namespace evdania.Hub.UI.Util.Messages;

/// <summary>
///     Opens the changelog window (usually after installing a new version) and tells the
///     viewmodel the version number for the changelog
/// </summary>
internal class ShowChangelogWindowMessage : ValueChangedMessage<string>
{
    /// <summary>
    /// The value is the version number whose changelog is shown.
    /// </summary>
    public ShowChangelogWindowMessage(string value) : base(value)
    {
    }
}
