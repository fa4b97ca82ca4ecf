/*
 * Implements a dialog where the user picks a "from" and a "to" measurement status from two
 * drop-down lists. The caller supplies each list as wrapped values, and the first entry of each
 * list is preselected. After OK, the caller reads `FromStatus` and `ToStatus`, which unwrap the
 * selected item's `Value` as `fogMeasurementTypes`.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project;
using FOG.Common;

namespace FOG.Extension.Network.Interpolate
{
	internal partial class FormChangeStatus : StandardApplicationDialog
	{

		public fogMeasurementTypes FromStatus
		{
			// Casts the wrapper's `Value`, so every item in the from list must wrap a
			// `fogMeasurementTypes`.
			get { return (fogMeasurementTypes)((IObjectWrapper)comboBoxFrom.SelectedItem).Value; }
		}
		public fogMeasurementTypes ToStatus
		{
			get { return (fogMeasurementTypes)((IObjectWrapper)comboBoxTo.SelectedItem).Value; }
		}

		public FormChangeStatus(IList<IObjectWrapper> fromArray, IList<IObjectWrapper> toArray)
		{
			InitializeComponent();
			InitComboBox(fromArray, toArray);
			this.DialogHelpCode = FogHelpCodes.ChangeStatusDialog;
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// Acts only if no one else handled the key and the form is not modal; Escape then
			// clicks Cancel and Return clicks OK.
			if (e.Handled || Modal)
			{
				return;
			}
			if (e.KeyCode == Keys.Escape)
			{
				btnCancel.PerformClick();
			}
			else if (e.KeyCode == Keys.Return)
			{
				btnOK.PerformClick();
			}
		}

		private void InitComboBox(IList<IObjectWrapper> fromArray, IList<IObjectWrapper> toArray)
		{
			try
			{

				// `BeginUpdate`/`EndUpdate` stop the list redrawing for each added item.
				comboBoxFrom.BeginUpdate();
				comboBoxFrom.Items.Clear();
				foreach (IObjectWrapper statusItem in fromArray)
				{
					comboBoxFrom.Items.Add(statusItem);
				}
				comboBoxFrom.EndUpdate();
				// On an empty list, setting index 0 throws; the catch swallows it, and the to list
				// is then never filled.
				comboBoxFrom.SelectedIndex = 0;

				comboBoxTo.BeginUpdate();
				comboBoxTo.Items.Clear();				
			    {
			        // The explicit `ObjectWrapper` loop type casts each element of `toArray` to
			        // that concrete class.
			        foreach (ObjectWrapper statusItem in toArray)
			    {
			                comboBoxTo.Items.Add(statusItem);
			    }
			    }
				comboBoxTo.EndUpdate();
				comboBoxTo.SelectedIndex = 0;

			}
			catch (Exception)
			{
				// ignore
			}
		}

		/// <summary>
		/// Sets the result explicitly before closing, in addition to the button's designer
		/// `DialogResult`.
		/// </summary>
		private void buttonOk_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			ShowHelp();
		}
	}
}
