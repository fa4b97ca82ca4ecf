// Stands in for the host's main window when a command runs without clicks (--run): a window that is
// never shown gives the application its handle, and every dialog that opens meanwhile is written out with
// its texts and closed, so the run never waits for a user.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ArcMap
{
    public sealed class HiddenWindow : IDisposable
    {
        private readonly Form m_form;
        private readonly Timer m_timer;
        private readonly TextWriter m_output;

        private HiddenWindow(HostApplication application, TextWriter output)
        {
            m_output = output;
            m_form = new Form { Text = "ArcMap", ShowInTaskbar = false };
            application.WindowHandle = m_form.Handle.ToInt32();
            m_timer = new Timer { Interval = 500 };
            m_timer.Tick += (sender, e) => CloseDialogs();
            m_timer.Start();
        }

        /// <summary>The hidden window, or null where no window can be made (no display).</summary>
        public static HiddenWindow TryCreate(HostApplication application, TextWriter output)
        {
            try
            {
                return new HiddenWindow(application, output);
            }
            catch (Exception e)
            {
                output.WriteLine("No window: " + e.Message);
                return null;
            }
        }

        private void CloseDialogs()
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != m_form && f.Visible).ToList())
            {
                m_output.WriteLine("Dialog \"" + dialog.Text + "\" (" + dialog.GetType().FullName + ")" + Texts(dialog));
                dialog.DialogResult = DialogResult.Cancel;
                dialog.Close();
            }
        }

        private static string Texts(Control control)
        {
            var texts = new List<string>();
            // Mono's message box draws its text itself instead of holding it in a label.
            if (control.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(control) is string message)
                texts.Add(message.Trim());
            Collect(control, texts);
            return texts.Count == 0 ? string.Empty : ": " + string.Join(" | ", texts);
        }

        private static void Collect(Control control, List<string> texts)
        {
            foreach (Control child in control.Controls)
            {
                if ((child is Label || child is TextBoxBase) && !string.IsNullOrWhiteSpace(child.Text))
                    texts.Add(child.Text.Trim());
                Collect(child, texts);
            }
        }

        public void Dispose()
        {
            m_timer.Stop();
            m_timer.Dispose();
            m_form.Dispose();
        }
    }
}
