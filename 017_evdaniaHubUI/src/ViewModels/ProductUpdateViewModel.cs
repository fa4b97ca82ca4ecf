/*
 * Prompts the user about a product update: commands, icon and update info are set at creation, and
 * the service-update fields and download callback are filled in afterwards. The command generated
 * from OpenFeatureUpdate checks that the version, news URL and update info are present, then shows
 * a WinForms task dialog. Choosing the download button runs the supplied callback.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Serilog;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Windows.Input;

namespace evdania.Hub.UI.ViewModels;

internal partial class ProductUpdateViewModel : ObservableObject
{
	public required ICommand DownloadAndInstallCommand { get; init; }
	public required System.Windows.Media.ImageSource? Icon { get; internal init; }
	public required ICommand LaterCommand { get; init; }
	public required ICommand OpenHomepageCommand { get; init; }
	public required Service.EvdaniaUpdateInfoDto? UpdateInfo { get; internal init; }

	public bool IsServiceUpdateAvailable { get; internal set; }

	public string? ServiceUpdateVersion { get; internal set; }
	public string? ServiceUpdateNewsUrl { get; set; }

	public Action? ServiceUpdateDownloadAndInstallMethod { get; set; }

	[RelayCommand]
	private void OpenFeatureUpdate()
	{
		// If any required value is missing, a warning is logged and no dialog is shown.
		if (ServiceUpdateVersion == null)
		{
			Log.Logger.Warning("No version available for service update");
			return;
		}

		if (ServiceUpdateNewsUrl == null)
		{
			Log.Logger.Warning("No news url available for service update");
			return;
		}

		if (UpdateInfo == null)
		{
			Log.Logger.Warning("No update info available for service update");
			return;
		}

		var readMoreButton = new TaskDialogButton("Neuigkeiten anzeigen");
		// Keeps the dialog open after the news page is launched, so the user can still pick
		// download or later.
		readMoreButton.AllowCloseDialog = false;
		readMoreButton.Click += (_, _) =>
		{
			try
			{
				// UseShellExecute lets the shell open the URL in the default handler; a failure is
				// only logged.
				Process.Start(new ProcessStartInfo(ServiceUpdateNewsUrl) { UseShellExecute = true });
			}
			catch (Exception ex)
			{
				Log.Logger.Error(ex, "Failed to open news url");
			}
		};

		var page = new TaskDialogPage
		{
			Heading = string.Format(Properties.Resources.ProductUpdateViewModel_ServiceUpdateDialog_Title, UpdateInfo.Name, ServiceUpdateVersion),
			Caption = string.Format(Properties.Resources.ProductUpdateViewModel_ServiceUpdateDialog_Title, UpdateInfo.Name, ServiceUpdateVersion),
			Text = string.Format(Properties.Resources.ProductUpdateViewModel_ServiceUpdateDialog_Message, UpdateInfo.Name),
			Icon = TaskDialogIcon.Information,

			Buttons =
			[
				new TaskDialogButton(Properties.Resources.ProductUpdateView_DownloadAndInstallButtonContent),
				readMoreButton,
				new TaskDialogButton(Properties.Resources.ProductUpdateView_LaterButtonContent),
			],
		};

		var clickedButton = TaskDialog.ShowDialog(page);

		// The clicked button is matched by its text against the resource string, so closing the
		// dialog or choosing Later does nothing.
		if (clickedButton.Text == Properties.Resources.ProductUpdateView_DownloadAndInstallButtonContent)
		{
			ServiceUpdateDownloadAndInstallMethod?.Invoke();
		}
	}
}
