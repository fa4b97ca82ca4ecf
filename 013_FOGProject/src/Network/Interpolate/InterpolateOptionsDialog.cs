/*
 * Shows a dialog of three buttons, each of which picks one interpolation mode. A click stores the
 * matching value in InterpolationMode and then sets DialogResult to OK, which closes a modal form.
 * The caller should read InterpolationMode only after ShowDialog returns OK. If the dialog is
 * closed any other way, the property keeps the enum's default value.
 */
using System;
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Common;

namespace FOG.Project.Network.Interpolate
{
	/// <summary>
	/// Dialog box to select options for interpolation
	/// </summary>
	public class InterpolateOptionsDialog : StandardApplicationDialog
	{
		private System.ComponentModel.IContainer components;
		private Button btnNotExistingFromExisting;
		private Button btnNotMeasuredValuesFromMeasuredValues;
		private Button btnBetweenFirstAndLastValue;

		public InterpolateOptionsDialog()
		{
			InitializeComponent();
		}

		private void btnBetweenFirstAndLastValue_Click(Object sender, EventArgs e)
		{
			InterpolationMode = InterpolationMode.BetweenFirstAndLastValue;
			// The mode is assigned before DialogResult so that it is already set when ShowDialog
			// returns and the caller reads it.
			DialogResult = DialogResult.OK;
		}

		private void btnNotExistingFromExisting_Click(Object sender, EventArgs e)
		{
			InterpolationMode = InterpolationMode.NotExistingFromExisting;
			DialogResult = DialogResult.OK;
		}

		private void btnNotMeasuredValuesFromMeasuredValues_Click(Object sender, EventArgs e)
		{
			InterpolationMode = InterpolationMode.NotMeasuredFromMeasured;
			DialogResult = DialogResult.OK;
		}


		#region Public properties

		/// <summary>
		/// Only the three button handlers assign this, through the private setter.
		/// </summary>
		public InterpolationMode InterpolationMode { get; private set; }

		#endregion


		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(Boolean disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion


		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InterpolateOptionsDialog));
			this.btnNotExistingFromExisting = new System.Windows.Forms.Button();
			this.btnNotMeasuredValuesFromMeasuredValues = new System.Windows.Forms.Button();
			this.btnBetweenFirstAndLastValue = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnNotExistingFromExisting
			// 
			resources.ApplyResources(this.btnNotExistingFromExisting, "btnNotExistingFromExisting");
			this.btnNotExistingFromExisting.Name = "btnNotExistingFromExisting";
			this.btnNotExistingFromExisting.UseVisualStyleBackColor = true;
			this.btnNotExistingFromExisting.Click += new System.EventHandler(this.btnNotExistingFromExisting_Click);
			// 
			// btnNotMeasuredValuesFromMeasuredValues
			// 
			resources.ApplyResources(this.btnNotMeasuredValuesFromMeasuredValues, "btnNotMeasuredValuesFromMeasuredValues");
			this.btnNotMeasuredValuesFromMeasuredValues.Name = "btnNotMeasuredValuesFromMeasuredValues";
			this.btnNotMeasuredValuesFromMeasuredValues.UseVisualStyleBackColor = true;
			this.btnNotMeasuredValuesFromMeasuredValues.Click += new System.EventHandler(this.btnNotMeasuredValuesFromMeasuredValues_Click);
			// 
			// btnBetweenFirstAndLastValue
			// 
			resources.ApplyResources(this.btnBetweenFirstAndLastValue, "btnBetweenFirstAndLastValue");
			this.btnBetweenFirstAndLastValue.Name = "btnBetweenFirstAndLastValue";
			this.btnBetweenFirstAndLastValue.UseVisualStyleBackColor = true;
			this.btnBetweenFirstAndLastValue.Click += new System.EventHandler(this.btnBetweenFirstAndLastValue_Click);
			// 
			// InterpolateOptionsDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnBetweenFirstAndLastValue);
			this.Controls.Add(this.btnNotMeasuredValuesFromMeasuredValues);
			this.Controls.Add(this.btnNotExistingFromExisting);
			this.Name = "InterpolateOptionsDialog";
			this.ResumeLayout(false);

		}

		#endregion
	}
}
