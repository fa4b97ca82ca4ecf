/*
 * Settings control whose button runs a forced update search, waits for it and shows the resulting
 * message in a label; failures appear as unknown-error messages.
 */
using System;
using System.Windows.Forms;

namespace Fog.Evdania.Application.Settings.Update
{
	public partial class He7UpdateSettingsControl : UserControl
	{
		public He7UpdateSettingsControl()
		{
			InitializeComponent();
		}

		private void btnSearchNow_Click(object sender, EventArgs e)
		{
			try
			{
				var helper = new He7UpdateChecker();
				lblResult.Text = helper.CheckForUpdates(true, true);
			}
			catch (Exception exception)
			{
				FOG.Common.CommonUtils.ShowUnknownErrorMessage(this, exception);
			}
		}
	}
}
