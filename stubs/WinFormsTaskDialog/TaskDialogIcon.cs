// Stand-in for System.Windows.Forms.TaskDialogIcon of .NET's Windows Forms (not in .NET Framework 4.8).
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// The icon a task dialog shows beside its heading.
    /// </summary>
    public class TaskDialogIcon
    {
        private TaskDialogIcon(Icon icon)
        {
            Icon = icon;
        }

        public static TaskDialogIcon Information { get; } = new TaskDialogIcon(SystemIcons.Information);

        internal Icon Icon { get; }
    }
}
