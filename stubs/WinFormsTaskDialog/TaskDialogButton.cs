// Stand-in for System.Windows.Forms.TaskDialogButton of .NET's Windows Forms (not in .NET Framework 4.8).
namespace System.Windows.Forms
{
    /// <summary>
    /// A button of a task dialog.
    /// </summary>
    public class TaskDialogButton
    {
        public TaskDialogButton(string text)
        {
            Text = text;
        }

        /// <summary>
        /// The button the dialog answers when it is closed without a button.
        /// </summary>
        public static TaskDialogButton Cancel { get; } = new TaskDialogButton("Cancel");

        public string Text { get; set; }

        /// <summary>
        /// Whether a click on the button closes the dialog; true unless set otherwise.
        /// </summary>
        public bool AllowCloseDialog { get; set; } = true;

        public event EventHandler Click;

        internal void OnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }
}
