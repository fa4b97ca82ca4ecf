// Stand-in for System.Windows.Forms.TaskDialogButtonCollection of .NET's Windows Forms (not in .NET Framework 4.8).
using System.Collections.ObjectModel;

namespace System.Windows.Forms
{
    /// <summary>
    /// The buttons of a task dialog, in the order they are shown.
    /// </summary>
    public class TaskDialogButtonCollection : Collection<TaskDialogButton>
    {
    }
}
