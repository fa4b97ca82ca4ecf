using System;
using System.Reflection;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Properties;

namespace FOG.Project.Network
{
    /// <summary>
    /// Dialog box for manual height assignment by the user.
    /// </summary>
    [Obfuscation(Exclude = true)]
    partial class FormAssignHeght : StandardApplicationDialog
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public FormAssignHeght()
        {
            InitializeComponent();
        }

        #region Public Properties

        /// <summary>
        /// Text of the message label.
        /// </summary>
        public string LabelText
        {
            get
            {
                return labelMsg.Text;
            }
            set
            {
                labelMsg.Text = value;
            }
        }

        /// <summary>
        /// Height value.
        /// </summary>
        public double Value
        {
            get
            {
                return numHeight.DoubleValue;
            }
            set
            {
                numHeight.Value = value;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Form on closing event.
        /// </summary>
        /// <param name="e">FormClosingEventArgs.</param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base handler runs first; a cancel set below is applied after it and still keeps
            // the form open.
            base.OnFormClosing(e);

            // Validate the form
            if (this.DialogResult == DialogResult.OK)
            {
                // An empty field is rejected before the sign check. Checking DoubleValue on an
                // empty control would give no useful value for it.
                if (this.numHeight.IsNull)
                {
                    CommonUtils.ShowWarningMessage(this, Resources.ERROR_ASSIGN_COMMAND_EMPTY_FIELD);
                    this.numHeight.Select();
                    this.numHeight.Focus();
                    // Closing is cancelled so the user can fix the value; Cancel and Escape skip
                    // this block because DialogResult is not OK there.
                    e.Cancel = true;
                    return;
                }
                // Zero is accepted and only negative heights are refused, even though the control
                // itself allows values down to -1000000.
                if (this.numHeight.DoubleValue < 0)
                {
                    CommonUtils.ShowWarningMessage(this, Resources.ERROR_ASSIGN_COMMAND_NEGATIVE_VALUE);
                    this.numHeight.Select();
                    this.numHeight.Focus();
                    this.numHeight.SelectAll();
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Overriden event handler for the form keydown event.
        /// </summary>
        /// <param name="e">Key press event arguments</param>
        /// <remarks>Closes a non-modal dialog when the user presses escape or return
        /// and the key has not been handled yet</remarks>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Modal dialogs already close through AcceptButton and CancelButton; this path covers
            // modeless use only. Return still goes through the validation in OnFormClosing.
            if (!e.Handled && !Modal)
            {
                // Close on return and escape
                if (e.KeyCode == Keys.Escape)
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Button OK on click event.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">EventArgs</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Button Cancel on click event.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">EventArgs</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion
    }
}
