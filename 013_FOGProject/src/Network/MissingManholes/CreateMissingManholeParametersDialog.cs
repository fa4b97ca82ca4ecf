/*
 * Shows a fixed-size dialog that edits a CreateMissingManholeParameters object. A mediator copies
 * the object's values into one numeric field and two checkboxes, and copies the control values
 * back into the object. The caller must set Parameters before the form loads, because OnLoad hands
 * it to the mediator and reads its selection flag.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.GUI.RowProviderStrategies;

namespace FOG.Project.Network.MissingManholes
{
    internal class CreateMissingManholeParametersDialog : StandardApplicationDialog
    {
        public CreateMissingManholeParametersDialog()
        {
            InitializeComponent();
            m_mediator = new FogDataItemControlMediator<CreateMissingManholeParameters>();
            // When the field is empty, the write-back stores 0 instead of null, because of
            // GetValueOrDefault.
            m_mediator.BindNumericControlToProperty(numTolerance, delegate(FogNumericControl control, CreateMissingManholeParameters parameters)
            {
                control.Value = parameters.NewManholseTolerance;
            }, delegate(FogNumericControl control, CreateMissingManholeParameters parameters)
            {
                parameters.NewManholseTolerance = FogValuesConverter.ToNullableDouble(control.Value).GetValueOrDefault();
            }, Array.Empty<Expression<Func<CreateMissingManholeParameters, object>>>());
            // The box shows as checked only when a pipe selection exists. So if UseSelectedPipes
            // is true but nothing is selected, the box appears unchecked and disabled.
            m_mediator.BindCheckBoxToProperty(chkUseSelected, delegate(CheckBox box, CreateMissingManholeParameters parameters)
            {
                box.Checked = (parameters.UseSelectedPipes && parameters.PipeSelectionExists);
                box.Enabled = parameters.PipeSelectionExists;
            }, delegate(CheckBox box, CreateMissingManholeParameters parameters)
            {
                parameters.UseSelectedPipes = box.Checked;
            });
            m_mediator.BindCheckBoxToProperty(chkDeriveManholesFromPipes, delegate(CheckBox box, CreateMissingManholeParameters parameters)
            {
                box.Checked = parameters.TryDeriveNewManholeNameFromReferenceInPipe;
            }, delegate(CheckBox box, CreateMissingManholeParameters parameters)
            {
                parameters.TryDeriveNewManholeNameFromReferenceInPipe = box.Checked;
            });
            base.DialogHelpCode = FogHelpCodes.CreateMissingManholes;
        }

        public CreateMissingManholeParameters Parameters { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The mediator is initialized before CurrentItem is assigned. Parameters must be
            // non-null here, or the next lines throw.
            m_mediator.Initialize();
            m_mediator.CurrentItem = Parameters;
            // Sets the enabled state directly again after binding, using the same selection flag
            // the check box binding reads.
            chkUseSelected.Enabled = Parameters.PipeSelectionExists;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(CreateMissingManholeParametersDialog));
            btnHelp = new Button();
            m_btnCancel = new Button();
            m_btnOK = new Button();
            label1 = new Label();
            numTolerance = new FogNumericControl(components);
            label2 = new Label();
            chkUseSelected = new CheckBox();
            label3 = new Label();
            chkDeriveManholesFromPipes = new CheckBox();
            SuspendLayout();
            componentResourceManager.ApplyResources(btnHelp, "btnHelp");
            btnHelp.CausesValidation = false;
            btnHelp.Name = "btnHelp";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += btnHelp_Click;
            componentResourceManager.ApplyResources(m_btnCancel, "m_btnCancel");
            m_btnCancel.CausesValidation = false;
            m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            m_btnCancel.Name = "m_btnCancel";
            m_btnCancel.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(m_btnOK, "m_btnOK");
            m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            m_btnOK.Name = "m_btnOK";
            m_btnOK.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(label1, "label1");
            label1.Name = "label1";
            componentResourceManager.ApplyResources(numTolerance, "numTolerance");
            numTolerance.Max = 1000000;
            numTolerance.Min = -1000000;
            numTolerance.Name = "numTolerance";
            numTolerance.Precision = -1;
            numTolerance.Value = null;
            componentResourceManager.ApplyResources(label2, "label2");
            label2.Name = "label2";
            componentResourceManager.ApplyResources(chkUseSelected, "chkUseSelected");
            chkUseSelected.Name = "chkUseSelected";
            chkUseSelected.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(label3, "label3");
            label3.Name = "label3";
            componentResourceManager.ApplyResources(chkDeriveManholesFromPipes, "chkDeriveManholesFromPipes");
            chkDeriveManholesFromPipes.Name = "chkDeriveManholesFromPipes";
            chkDeriveManholesFromPipes.UseVisualStyleBackColor = true;
            AcceptButton = m_btnOK;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = m_btnCancel;
            componentResourceManager.ApplyResources(this, "$this");
            Controls.Add(chkDeriveManholesFromPipes);
            Controls.Add(label3);
            Controls.Add(chkUseSelected);
            Controls.Add(label2);
            Controls.Add(numTolerance);
            Controls.Add(label1);
            Controls.Add(btnHelp);
            Controls.Add(m_btnCancel);
            Controls.Add(m_btnOK);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "CreateMissingManholeParametersDialog";
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Created once in the constructor, it holds all three control bindings for the dialog's
        /// lifetime.
        /// </summary>
        private readonly FogDataItemControlMediator<CreateMissingManholeParameters> m_mediator;

        private System.ComponentModel.IContainer components;

        private Button btnHelp;

        private Button m_btnCancel;

        private Button m_btnOK;

        private Label label1;

        private FogNumericControl numTolerance;

        private Label label2;

        private CheckBox chkUseSelected;

        private Label label3;

        private CheckBox chkDeriveManholesFromPipes;
    }
}
