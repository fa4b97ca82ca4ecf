/*
 * Holds the display text, type, icon and command that together describe one user action.
 */
using System.Windows.Input;

namespace evdania.Hub.UI.Util;

internal class CommonAction
{
    public string? ActionText { get; set; }

    public CommonActionType ActionType { get; set; }

    public object? Icon { get; set; }

    public ICommand? Parameter { get; set; }
}
