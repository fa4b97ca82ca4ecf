/*
 * Shows a Windows Forms task dialog owned by a WPF MetroWindow and returns the button that was
 * clicked. WindowInteropHelper supplies the window's native handle, which makes the dialog modal
 * to it.
 */
using System.Windows.Forms;
using System.Windows.Interop;
using MahApps.Metro.Controls;

namespace evdania.Hub.UI.Util;

internal static class HubDialogHelper
{
    internal static TaskDialogButton? ShowTaskDialog(string caption, string heading, string text,
        TaskDialogIcon icon,
        TaskDialogButtonCollection buttons, MetroWindow window)
    {
        TaskDialogPage taskDialogPage = new()
        {
            Caption = caption,
            Heading = heading,
            Text = text,
            Icon = icon,
            Buttons = buttons
        };

        TaskDialogButton? td = TaskDialog.ShowDialog(
            new WindowInteropHelper(window).Handle,
            taskDialogPage);
        return td;
    }
}
