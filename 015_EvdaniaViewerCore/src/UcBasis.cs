using System.Windows.Forms;

namespace Evdania.Viewer.Core
{
    /// <summary>A window of the viewer as its database and the window tree know it.</summary>
    public interface IUcManager
    {
        void PlaceUserControl();

        void SetCaption();
    }

    /// <summary>Places a viewer window, e.g. as a tab of the main window.</summary>
    public delegate void UcManagerDelegate(UcBasis uc);

    /// <summary>The tree of open viewer windows; its delegate places new windows.</summary>
    public class UcTreeView
    {
        public UcManagerDelegate UcManagerDelegate { get; set; }
    }

    /// <summary>
    /// Base of the viewer's windows: a control that PlaceUserControl shows through its manager, or
    /// in a window of its own beside the main window when it has none.
    /// </summary>
    public class UcBasis : UserControl, IUcManager
    {
        private readonly Form mainForm;

        public UcBasis()
        {
        }

        public UcBasis(Form mainForm)
        {
            this.mainForm = mainForm;
        }

        /// <summary>Database file the window shows data of.</summary>
        public string Database { get; set; }

        public UcManagerDelegate UcManager { get; private set; }

        public void SetCustomUcManager(UcManagerDelegate ucManager)
        {
            UcManager = ucManager;
        }

        public void PlaceUserControl()
        {
            if (UcManager != null)
            {
                UcManager(this);
                return;
            }
            Form form = new Form { Text = Text, Width = 800, Height = 600 };
            Dock = DockStyle.Fill;
            form.Controls.Add(this);
            if (mainForm != null)
                form.Owner = mainForm;
            form.Show();
        }

        /// <summary>Shows the window's text, with its database, as caption of the hosting window.</summary>
        public void SetCaption()
        {
            string caption = string.IsNullOrEmpty(Database) ? Text : Text + " - " + System.IO.Path.GetFileName(Database);
            Form form = FindForm();
            if (form != null && form != mainForm)
                form.Text = caption;
        }
    }
}
