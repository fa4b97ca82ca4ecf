/*
 * About dialog that fills its resource-provided label texts when loaded and offers license dialogs
 * and an on-demand update search. Each handler catches its exceptions and shows them as messages,
 * so a failure leaves the dialog open.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace Fog.Evdania.Application
{
	public partial class He7AboutDialog : LocalizableDialog
	{
		private readonly IBelnoTra m_extension;
		
		public He7AboutDialog(IBelnoTra extension)
		{
			m_extension = extension;
			InitializeComponent();
		}
		
		private void pictureBoxLogo_MouseDoubleClick(object sender, MouseEventArgs e)
		{

			try
			{
				// Double-clicking the logo opens the license information dialog, not the license
				// dialog behind the button.
				m_extension.License.ShowLicenseInfoDialog();
			}
			catch (Exception exception)
			{
				CommonUtils.ShowWarningMessage(this, exception.Message);
			}
		}

		private void btnShowLicense_Click(object sender, EventArgs e)
		{
			try
			{
				m_extension.License.ShowLicenseDialog();
			}
			catch (Exception exception)
			{
				CommonUtils.ShowWarningMessage(this, exception.Message);
			}
		}

		private static string GetVersionText()
		{
			AssemblyName assemblyName = typeof(He7AboutDialog).Assembly.GetName();
			Version version = assemblyName.Version;
			return version.ToString();
		}

		private static string GetAssembyYearText()
		{
			FileInfo file = new FileInfo(Assembly.GetExecutingAssembly().Location);
			// The year is the local last-write time of the assembly file, not a value stored in
			// the assembly.
			return file.LastWriteTime.Year.ToString(CultureInfo.InvariantCulture);
		}

		private void HystemExtranAboutDialog_Load(object sender, EventArgs e)
		{
			try
			{
				string version = GetVersionText();
				// The label texts come from resources with %application_version% and %year%
				// placeholders; a text without them is left unchanged.
				string labelVersionText = labelVersion.Text.Replace("%application_version%", version);
				if (m_extension.FogApplication.IsTrainingVersion)
				{
					labelVersionText += " (" + Resources.TRAINING_VERSION + ")";
				}
				labelVersion.Text = labelVersionText;

				string assembyYearText = GetAssembyYearText();
				string labelAllRightsReservedtext = labelAllRightsReserved.Text.Replace("%year%", assembyYearText);
				labelAllRightsReserved.Text = labelAllRightsReservedtext;

				lblLicenseVersion.Text = m_extension.License.LicenseVersion;
			}
			catch (Exception exception)
			{
				CommonUtils.ShowWarningMessage(this, exception.Message);
			}
		}

		private void btnLookForUpdates_Click(object sender, EventArgs e)
		{
			try
			{
				var helper = new He7UpdateChecker();
				// Forces a search and blocks the UI thread until it finishes; null means the
				// search returned no result, and nothing is shown.
				string result = helper.CheckForUpdates(true, true);
				if (result != null)
				{
					CommonUtils.ShowInfoMessage(this, result);
				}
			}
			catch (FogValidationException ex)
			{
				CommonUtils.ShowWarningMessage(this, ex.Message);
			}
			catch (Exception ex)
			{
				CommonUtils.ShowUnknownErrorMessage(this, ex);
			}
		}
	}
}
