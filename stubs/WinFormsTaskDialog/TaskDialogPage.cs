// Stand-in for System.Windows.Forms.TaskDialogPage of .NET's Windows Forms (not in .NET Framework 4.8).
namespace System.Windows.Forms
{
    /// <summary>
    /// The contents of a task dialog.
    /// </summary>
    public class TaskDialogPage
    {
        public string Caption { get; set; }

        public string Heading { get; set; }

        public string Text { get; set; }

        public TaskDialogIcon Icon { get; set; }

        public TaskDialogButtonCollection Buttons { get; set; } = new TaskDialogButtonCollection();
    }
}
