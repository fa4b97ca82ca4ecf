using System.Windows;
using Serilog;

namespace evdania.Hub.UI.Util;

/// <summary>
///     Simple static class that can tell you where the taskbar is located onscreen.
/// </summary>
/// <remarks>This is just another implementation of http://www.codeproject.com/KB/cs/TaskBarLocation.aspx
///     because it doesn't work in multi-monitor systems (imagine the taskbar being the left in the primary screen with another
///     secondary screen at the right)
///     and this is a simple static class that needs to be called when you need it and use WPF's desktop workspace-related
///     properties.
///     It does not uses pinvoke (nothing de-managed) so it runs in partial trust sandbox :-)
/// </remarks>
public static class TaskbarLocator
{
    /// <summary>
    ///     Gets where the taskbar is (or if isn't any)
    /// </summary>
    /// <returns>The position of the taskbar, as a valid TaskBarLocation value</returns>
    public static TaskBarLocation GetTaskBarLocation()
    {
        TaskBarLocation taskBarLocation = TaskBarLocation.Bottom;

        // A full-width work area means the taskbar is at the top or bottom. With no taskbar or a
        // zero Top, the result stays Bottom.
        if (SystemParameters.WorkArea.Width == SystemParameters.PrimaryScreenWidth)
        {
            if (SystemParameters.WorkArea.Top > 0)
            {
                taskBarLocation = TaskBarLocation.Top;
            }
        }
        else
        {
            // A narrower work area means a side taskbar. Only primary-screen values are compared
            // here.
            taskBarLocation = SystemParameters.WorkArea.Left > 0 ? TaskBarLocation.Left : TaskBarLocation.Right;
        }

        Log.Logger.Verbose("New value '{TaskBarLocation}' has been set for {TaskBarLocationName}", taskBarLocation,
            nameof(taskBarLocation));
        return taskBarLocation;
    }

    public enum TaskBarLocation
    {
        Top,

        Bottom,

        Left,

        Right
    }
}
