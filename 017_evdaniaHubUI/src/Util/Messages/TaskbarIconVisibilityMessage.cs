using System.Windows;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace evdania.Hub.UI.Util.Messages;

/// <summary>
///     Hides the taskbar icon when Settings window opens and restores it when it closes again
/// </summary>
/// <see cref="NotifyIcon.ShowTaskbarIcon" />
internal class TaskbarIconVisibilityMessage : ValueChangedMessage<Visibility>
{
    /// <summary>
    /// Send one message to hide the icon when Settings opens and another to restore it when it
    /// closes.
    /// </summary>
    public TaskbarIconVisibilityMessage(Visibility visibility) : base(visibility)
    {
    }
}
