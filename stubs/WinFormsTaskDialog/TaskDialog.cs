// Stand-in for System.Windows.Forms.TaskDialog of .NET's Windows Forms (not in .NET Framework 4.8):
// a plain modal form with the page's heading, text and buttons.
namespace System.Windows.Forms
{
    using System.Drawing;
    using FontStyle = System.Drawing.FontStyle;
    using Size = System.Drawing.Size;

    /// <summary>
    /// Shows a task dialog page as a modal window.
    /// </summary>
    public static class TaskDialog
    {
        /// <summary>
        /// Shows the page and returns the button that closed it; closing the window without a
        /// button answers <see cref="TaskDialogButton.Cancel"/>.
        /// </summary>
        public static TaskDialogButton ShowDialog(TaskDialogPage page)
        {
            TaskDialogButton result = TaskDialogButton.Cancel;
            using (var form = new Form())
            {
                form.Text = page.Caption ?? string.Empty;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ClientSize = new Size(460, 200);

                var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3, Padding = new Padding(10) };
                layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));

                if (page.Icon != null)
                {
                    layout.Controls.Add(new PictureBox { Image = page.Icon.Icon.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize }, 0, 0);
                }

                var heading = new Label { Text = page.Heading ?? string.Empty, AutoSize = true, MaximumSize = new Size(400, 0) };
                heading.Font = new Font(heading.Font.FontFamily, heading.Font.Size * 1.3f, FontStyle.Bold);
                layout.Controls.Add(heading, 1, 0);
                layout.Controls.Add(new Label { Text = page.Text ?? string.Empty, AutoSize = true, MaximumSize = new Size(400, 0) }, 1, 1);

                var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
                // Right to left: the last button is added first so the page's order reads left to right.
                for (int i = page.Buttons.Count - 1; i >= 0; i--)
                {
                    TaskDialogButton taskDialogButton = page.Buttons[i];
                    var button = new Button { Text = taskDialogButton.Text, AutoSize = true };
                    button.Click += (sender, args) =>
                    {
                        taskDialogButton.OnClick();
                        if (taskDialogButton.AllowCloseDialog)
                        {
                            result = taskDialogButton;
                            form.Close();
                        }
                    };
                    buttons.Controls.Add(button);
                }

                layout.Controls.Add(buttons, 0, 2);
                layout.SetColumnSpan(buttons, 2);
                form.Controls.Add(layout);

                form.ShowDialog();
            }

            return result;
        }
    }
}
