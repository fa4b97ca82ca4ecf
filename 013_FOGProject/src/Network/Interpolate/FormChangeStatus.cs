/*
 * Dialog that lets the user pick a source and a target measurement status from two lists of
 * wrapped values. The constructor fills both drop-down lists and selects their first entries.
 * FromStatus and ToStatus then cast the selected wrapper's Value to fogMeasurementTypes. OK and
 * Cancel set DialogResult and close the form, and Help shows the help tied to the dialog's help
 * code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Fog.Application;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project;

namespace FOG.Project.Network.Interpolate
{
    public class FormChangeStatus : StandardApplicationDialog
    {
        private IContainer components;
        private Label lblFromValue;
        private Label lblToValue;
        private ComboBox comboBoxFrom;
        private ComboBox comboBoxTo;
        private Button btnOK;
        private Button btnCancel;
        private Button btnHelp;

        public FormChangeStatus(IEnumerable<IObjectWrapper> fromArray, IEnumerable<IObjectWrapper> toArray)
        {
            this.InitializeComponent();
            this.InitComboBox(fromArray, toArray);
            this.DialogHelpCode = FogHelpCodes.ChangeStatusDialog;
        }

        public fogMeasurementTypes FromStatus
        {
            get
            {
                // The selected item is an IObjectWrapper added in InitComboBox, so its Value must
                // hold a fogMeasurementTypes for the cast to succeed.
                return (fogMeasurementTypes)((IObjectWrapper)this.comboBoxFrom.SelectedItem).Value;
            }
        }

		public fogMeasurementTypes ToStatus
		{
			get
			{
				return (fogMeasurementTypes)((IObjectWrapper)this.comboBoxTo.SelectedItem).Value;
			}
		}

		#region KeyHandlers
		protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Keys already handled, and any key while the form is shown modally, are left alone.
            // Otherwise Escape presses Cancel and Return presses OK.
            if (e.Handled || this.Modal)
            {
                return;
            }

            if (e.KeyCode == Keys.Escape)
            {
                this.btnCancel.PerformClick();
            }
            else if (e.KeyCode == Keys.Return)
            {
                this.btnOK.PerformClick();
            }
        }
        #endregion

        /// <summary>
        /// Each list is filled between BeginUpdate and EndUpdate so it redraws once. Setting
        /// SelectedIndex 0 on an empty list throws, and the empty catch then stops the fill. For
        /// example, an empty from list leaves the to list empty too.
        /// </summary>
        private void InitComboBox(IEnumerable<IObjectWrapper> fromArray, IEnumerable<IObjectWrapper> toArray)
        {
            try
            {
                this.comboBoxFrom.BeginUpdate();
                this.comboBoxFrom.Items.Clear();
                foreach (IObjectWrapper wrapper in fromArray)
                {
                    this.comboBoxFrom.Items.Add(wrapper);
                }
                this.comboBoxFrom.EndUpdate();
                this.comboBoxFrom.SelectedIndex = 0;

                this.comboBoxTo.BeginUpdate();
                this.comboBoxTo.Items.Clear();
                foreach (IObjectWrapper wrapper in toArray)
                {
                    this.comboBoxTo.Items.Add(wrapper);
                }
                this.comboBoxTo.EndUpdate();
                this.comboBoxTo.SelectedIndex = 0;
            }
            catch (Exception)
            {
            }
        }

		#region Handles
		private void buttonOk_Click(object sender, EventArgs e)
        {
            // btnOK also carries DialogResult OK from the designer. Setting the result and calling
            // Close here also ends a non-modal display.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        private void btnHelp_Click(object sender, EventArgs e)
        {
            this.ShowHelp();
        }
        #endregion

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormChangeStatus));
            this.lblFromValue = new Label();
            this.lblToValue = new Label();
            this.comboBoxFrom = new ComboBox();
            this.comboBoxTo = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.btnHelp = new Button();
            this.SuspendLayout();
            // 
            // lblFromValue
            // 
            resources.ApplyResources(this.lblFromValue, "lblFromValue");
            this.lblFromValue.Name = "lblFromValue";
            // 
            // lblToValue
            // 
            resources.ApplyResources(this.lblToValue, "lblToValue");
            this.lblToValue.Name = "lblToValue";
            // 
            // comboBoxFrom
            // 
            this.comboBoxFrom.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxFrom.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxFrom, "comboBoxFrom");
            this.comboBoxFrom.Name = "comboBoxFrom";
            // 
            // comboBoxTo
            // 
            this.comboBoxTo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxTo.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxTo, "comboBoxTo");
            this.comboBoxTo.Name = "comboBoxTo";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.buttonOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // FormChangeStatus
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.comboBoxTo);
            this.Controls.Add(this.comboBoxFrom);
            this.Controls.Add(this.lblToValue);
            this.Controls.Add(this.lblFromValue);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FormChangeStatus";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
