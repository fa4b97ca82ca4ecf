/*
 * Exposes three commands for the updates view: one opens proxy settings through a messenger
 * message, one starts an update search through HubDataService, and one opens a localized help page
 * in the default browser. Each command is created on first access and then reused.
 */
using System.Diagnostics;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using evdania.Hub.UI.Properties;
using evdania.Hub.UI.Services;
using evdania.Hub.UI.Util.Messages;
using Serilog;

namespace evdania.Hub.UI.ViewModels;

internal class UpdatesViewModel : ObservableObject
{
    private RelayCommand? _openNoInternetHelpCommand;

    private RelayCommand? _openProxySettingsCommand;

    private RelayCommand? _searchForUpdates;

    public HubDataService HubDataService { get; }

    public UpdatesViewModel(HubDataService hubDataService)
    {
        HubDataService = hubDataService;
    }

    public ICommand OpenNoInternetHelpCommand
        => _openNoInternetHelpCommand ??= new RelayCommand(OpenNoInternetHelp);

    public ICommand OpenProxySettingsCommand
        => _openProxySettingsCommand ??= new RelayCommand(OpenProxySettings);

    public ICommand SearchForUpdates => _searchForUpdates ??= new RelayCommand(PerformSearchForUpdates);

    private void OpenProxySettings()
    {
        WeakReferenceMessenger.Default.Send(new OpenProxySettingsMessage(true));
    }

    private void PerformSearchForUpdates()
    {
        // The static flag disables toasts application-wide before the search is triggered, and
        // nothing here turns it back on.
        ToastNotificationService.ToastsDisabled = true;
        HubDataService.UpdateSearchTrigger.OnNext(-1);
    }

    private void OpenNoInternetHelp()
    {
        try
        {
            // UseShellExecute must be true for a URL to open in the default browser instead of
            // being started as a file. The language code is appended directly to the app
            // parameter.
            ProcessStartInfo startInfo = new(
                $"https://help.example/itwhhelp.php?app=hub{Settings.Default.LanguageCode}&hid=proxy") { UseShellExecute = true };
            // A failure to start the browser is logged and not rethrown, so the command never
            // throws here.
            Process.Start(startInfo);
        }
        catch (Exception e)
        {
            Log.Logger.Error(e, "Could not show help for not internet issue");
        }
    }
}
