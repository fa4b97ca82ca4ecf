using System;
using System.ComponentModel;
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;
using FOG.Interfaces;

namespace FOG.Common
{
    /// <summary>
    /// Base of the program's dialogs: a fixed dialog window centred on its owner that can show
    /// its help topic.
    /// </summary>
    public class StandardApplicationDialog : Form
    {
        public StandardApplicationDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            KeyPreview = true;
            DialogHelpCode = FogHelpCodes.Unknown;
        }

        /// <summary>
        /// Help topic of the dialog; Unknown for the help contents.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FogHelpCodes DialogHelpCode { get; set; }

        /// <summary>
        /// The program's help, found through the extension loaded in the host; null when there
        /// is none.
        /// </summary>
        protected virtual IHelpFactory HelpFactory
        {
            get
            {
                var context = ApplicationContext.Current;
                var extensionManager = context == null ? null : context.Application as IExtensionManager;
                if (extensionManager == null)
                {
                    return null;
                }
                for (int i = 0; i < extensionManager.ExtensionCount; i++)
                {
                    var extension = extensionManager.get_Extension(i) as IBelnoTra;
                    if (extension != null)
                    {
                        return extension.HelpFactory;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Shows the dialog's help topic (the contents when it has none).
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
                if (DialogHelpCode == FogHelpCodes.Unknown)
                {
                    help.ShowContent();
                }
                else
                {
                    help.ShowTopic(this, DialogHelpCode);
                }
            }
            catch (Exception ex)
            {
                CommonUtils.ShowWarningMessage(this, ex.Message);
            }
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            hevent.Handled = true;
            ShowHelp();
            base.OnHelpRequested(hevent);
        }
    }
}
