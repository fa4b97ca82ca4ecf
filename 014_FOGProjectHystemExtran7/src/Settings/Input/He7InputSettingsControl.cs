/*
 * Shows three check boxes and exposes each one's Checked state as a bool property, so the settings
 * class can read and set them without touching the controls.
 */
using System.Windows.Forms;


namespace FOG.Project.HystemExtran7.Settings.Input
{
    public partial class He7InputSettingsControl : UserControl
    {
        public He7InputSettingsControl()
        {
            // This must run first because every property reads a check box it creates.
            InitializeComponent();
        }

        public bool HystemExpert
        {
            get { return chkHystemExpert.Checked; }
            set { chkHystemExpert.Checked = value; }
        }

        public bool ExtranExpert
        {
            get { return chkExtranExpert.Checked; }
            set { chkExtranExpert.Checked = value; }
        }

        public bool ShowExtensions
        {
            get { return chkExtensions.Checked; }
            set { chkExtensions.Checked = value; }
        }
    }
}
