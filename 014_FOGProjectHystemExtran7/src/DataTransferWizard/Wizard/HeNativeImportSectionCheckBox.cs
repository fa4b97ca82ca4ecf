/*
 * A check box that carries the HeNativeImportSection it stands for in Section. The standard
 * designer container is created at construction and disposed together with the control.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace FOG.Project.HystemExtran7.DataTransferWizard.Wizard
{
    public class HeNativeImportSectionCheckBox : CheckBox
    {
        private IContainer components;

        /// <inheritdoc />
        public HeNativeImportSectionCheckBox()
        {
            InitializeComponent();
        }

        public HeNativeImportSection Section { get; set; }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
