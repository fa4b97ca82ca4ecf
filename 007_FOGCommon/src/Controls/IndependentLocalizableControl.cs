using System;
using System.ComponentModel;
using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.Common.Controls
{
    /// <summary>
    /// Base of the program's dockable controls: it shows its help topic on F1 pressed in any of
    /// the controls subscribed to it.
    /// </summary>
    public class IndependentLocalizableControl : UserControl
    {
        public IndependentLocalizableControl()
        {
            HelpCode = FogHelpCodes.Unknown;
        }

        /// <summary>
        /// Help topic of the control; Unknown for the help contents.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FogHelpCodes HelpCode { get; set; }

        /// <summary>
        /// The program's help; none unless the control is given one.
        /// </summary>
        protected virtual IHelpFactory HelpFactory
        {
            get { return null; }
        }

        /// <summary>
        /// Shows the control's help topic (the contents when it has none).
        /// </summary>
        protected void ShowHelp()
        {
            try
            {
                var helpFactory = HelpFactory;
                var help = helpFactory == null ? null : helpFactory.Current;
                if (help == null)
                {
                    return;
                }
                if (HelpCode == FogHelpCodes.Unknown)
                {
                    help.ShowContent();
                }
                else
                {
                    help.ShowTopic(this, HelpCode);
                }
            }
            catch (Exception ex)
            {
                CommonUtils.ShowWarningMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Makes F1 in the control or any control inside it show the help.
        /// </summary>
        protected void SubscribeOnKeyDown(Control control)
        {
            control.KeyDown += OnSubscribedKeyDown;
            foreach (Control child in control.Controls)
            {
                SubscribeOnKeyDown(child);
            }
        }

        private void OnSubscribedKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                e.Handled = true;
                ShowHelp();
            }
        }
    }
}
