/*
 * Backs the settings page. It loads the backend URL, channel and theme choices from the
 * application settings store and writes edits back to it. It also saves the shared hub config to
 * Config.json whenever its proxy or other settings raise PropertyChanged. Commands test internet
 * reachability three ways (direct, through the system proxy, through a custom proxy), open the
 * newest log file, clear the cache folder and install a self update. The update path begins when a
 * HubSelfUpdateMessage arrives and its download URL is stored; the install command then downloads
 * the MSI to the temp folder, copies a helper there, launches it elevated and exits the process.
 * Autostart changes and language restarts likewise relaunch the hub's own executable with
 * command-line verbs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using ControlzEx.Theming;
using evdania.Hub.UI.CLI;
using evdania.Hub.UI.Properties;
using evdania.Hub.UI.Util;
using evdania.Hub.UI.Util.Messages;
using evdania.Hub.UI.Util.ValidationRules;
using MahApps.Metro.Controls;
using Serilog;
using Evdania.Util.Core;
using Application = System.Windows.Application;
using VistaSaveFileDialog = Ookii.Dialogs.Wpf.VistaSaveFileDialog;

namespace evdania.Hub.UI.ViewModels
{
    /// <summary>
    /// ObservableValidator supplies SetProperty with optional validation and the object-wide
    /// HasErrors flag. IRecipient lets the messenger deliver update notices to Receive.
    /// </summary>
    internal class SettingsViewModel : ObservableValidator, IRecipient<HubSelfUpdateMessage>
    {
        private readonly MetroWindow _parentWindow;
        /// <summary>
        /// Target of every SaveToFile call below; each proxy or other-settings change rewrites the
        /// whole config there.
        /// </summary>
        private readonly string? _settingsFilePath = Path.Combine(SpecialPath.ProgramSettingsDir, "Config.json");
        private string? _apiUrl;
        private int _channel;
        private RelayCommand? _clearCacheCommand;
        /// <summary>
        /// The four connection flags are always assigned together by TestConnection. After each
        /// completed run exactly one of them is true.
        /// </summary>
        private bool _isAutoProxyConnected;
        private bool _isAutoStartEnabled;
        private bool _isCustomProxyConnected;
        private bool _isDirectlyConnected;
        private bool _isNotConnection;
        private bool _isSelfUpdateAvailable;
        private bool _isTesting;
        private EvdaniaHubCfg _evdaniaHubConfig;
        private string? _selfUpdateUrl;
        /// <summary>
        /// -1 means no download is running. The download callback writes percentages here, and
        /// InstallUpdate resets it to -1.
        /// </summary>
        private double _selfUpdateProgress = -1;
        private bool _showExpertSettings;
        private bool _useDarkTheme;
        private bool _useLightTheme;
        private bool _useSystemTheme;

        public SettingsViewModel(MetroWindow parentWindow, EvdaniaHubCfg config)
        {
            // If the entry assembly cannot be resolved, the text is only the "Version " prefix.
            Version = "Version " + Assembly.GetEntryAssembly()?.GetName().Version;
            _parentWindow = parentWindow;
            ViewLogCommand = new RelayCommand(() => ViewCurrentLog());

            // Fields are filled directly instead of through the setters. Construction therefore
            // saves nothing and starts no elevated autostart process. SetTheme then runs once with
            // the loaded flags.
            _isAutoStartEnabled = RegistryHelper.GetAutoStart();
            _evdaniaHubConfig = config;
            _evdaniaHubConfig.ProxySettings.PropertyChanged += HubSettingsChanged;
            _apiUrl = Settings.Default.BackendUrl;
            _channel = Settings.Default.Channel;
            _useLightTheme = Settings.Default.UseLightTheme;
            _useDarkTheme = Settings.Default.UseDarkTheme;
            _useSystemTheme = Settings.Default.UseSystemTheme;
            SetTheme();

            // Registers for HubSelfUpdateMessage. The weak messenger does not keep this view model
            // alive.
            WeakReferenceMessenger.Default.Register(this);

            InstallSelfUpdateCommand = new RelayCommand(() => InstallSelfUpdate());
            // Because && binds tighter than ||, the test is allowed in three cases: no proxy is
            // used, a custom proxy has a non-empty URL and a port above zero, or the default proxy
            // is chosen. Example: UseProxy on, URL set, port 0 disables it. Manual runs pass
            // false, so only the route matching the current mode is tried.
            TestConnectionCommand = new RelayCommand(() => TestConnection(false),
                () =>
                    UseNoProxy || EvdaniaHubConfig.ProxySettings.UseProxy &&
                    _evdaniaHubConfig.ProxySettings.Url.IsNotNullOrEmpty() &&
                    _evdaniaHubConfig.ProxySettings.Port.IsGreaterThanZero() ||
                    EvdaniaHubConfig.ProxySettings.UseDefaultProxy);

            // True only when the environment variable holds exactly "1". Unset or any other value
            // gives false.
            _showExpertSettings = Environment.GetEnvironmentVariable("HE7intern")?.Equals("1") ?? false;

            // Adds a second ProxySettings listener beside HubSettingsChanged, which was registered
            // first. Each proxy change is therefore normalized and also written to disk.
            SubscribeToConfigChanges();
        }

        [Required]
        [StartsWith("https://")]
        [MustBeUri]
        public string? ApiUrl
        {
            get => _apiUrl;
            set
            {
                // The third argument validates against the attributes above. HasErrors covers
                // every validated property of this object, so the value is persisted only while no
                // property has errors. The field still keeps a rejected value so the view can show
                // it.
                SetProperty(ref _apiUrl, value, true);
                if (HasErrors) return;

                Settings.Default.BackendUrl = value;
                Settings.Default.Save();
            }
        }

        [Required]
        [GreaterThan(-1)]
        public int Channel
        {
            get => _channel;
            set
            {
                // GreaterThan(-1) admits 0 and up. As with ApiUrl, an error on any property blocks
                // saving.
                SetProperty(ref _channel, value, true);
                if (HasErrors) return;

                Settings.Default.Channel = value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Created lazily on first access and reused afterwards.
        /// </summary>
        public ICommand ClearCacheCommand => _clearCacheCommand ??= new RelayCommand(ClearCache);
        public ICommand InstallSelfUpdateCommand { get; set; }

        public bool IsAutoProxyConnected
        {
            get => _isAutoProxyConnected;
            set => SetProperty(ref _isAutoProxyConnected, value);
        }

        public bool IsAutoStartEnabled
        {
            get => _isAutoStartEnabled;
            set
            {
                // SetAutoStart runs on every assignment, even when the value is unchanged. It may
                // block while an elevated child process runs.
                SetProperty(ref _isAutoStartEnabled, value);
                SetAutoStart(value);
            }
        }

        public bool IsCustomProxyConnected
        {
            get => _isCustomProxyConnected;
            set => SetProperty(ref _isCustomProxyConnected, value);
        }

        public bool IsDirectlyConnected
        {
            get => _isDirectlyConnected;
            set => SetProperty(ref _isDirectlyConnected, value);
        }

        public bool IsNotConnection
        {
            get => _isNotConnection;
            set => SetProperty(ref _isNotConnection, value);
        }

        public bool IsSelfUpdateAvailable
        {
            get => _isSelfUpdateAvailable;
            set => SetProperty(ref _isSelfUpdateAvailable, value);
        }

        public bool IsTesting
        {
            get => _isTesting;
            set => SetProperty(ref _isTesting, value);
        }

        public EvdaniaHubCfg EvdaniaHubConfig
        {
            get => _evdaniaHubConfig;
            set
            {
                // SetProperty returns true only when the reference actually changed. The -= before
                // += keeps the new ProxySettings from holding the handler twice.
                if (SetProperty(ref _evdaniaHubConfig, value))
                {
                    _evdaniaHubConfig.ProxySettings.PropertyChanged -= HubSettingsChanged;
                    _evdaniaHubConfig.ProxySettings.PropertyChanged += HubSettingsChanged;
                }
            }
        }

        private void HubSettingsChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Only the default-proxy switch is handled. When no proxy is in use, or the system
            // proxy is chosen, the custom URL, port and credentials are blanked so they are not
            // kept in the saved config.
            if (e.PropertyName is "UseDefaultProxy" or nameof(EvdaniaHubConfig.ProxySettings.UseDefaultProxy))
                if (UseNoProxy || EvdaniaHubConfig.ProxySettings.UseDefaultProxy)
                {
                    EvdaniaHubConfig.ProxySettings.Url = string.Empty;
                    EvdaniaHubConfig.ProxySettings.Port = 0;
                    EvdaniaHubConfig.ProxySettings.UserName = string.Empty;
                    EvdaniaHubConfig.ProxySettings.Password = string.Empty;
                }
        }

        public double SelfUpdateProgress
        {
            get => _selfUpdateProgress;
            set => SetProperty(ref _selfUpdateProgress, value);
        }

        public bool ShowExpertSettings
        {
            get => _showExpertSettings;
            set => SetProperty(ref _showExpertSettings, value);
        }

        public ICommand TestConnectionCommand { get; set; }

        public bool UseDarkTheme
        {
            get => _useDarkTheme;
            set
            {
                SetProperty(ref _useDarkTheme, value);
                Settings.Default.UseDarkTheme = value;
                Settings.Default.Save();
                // The theme is reapplied only when this flag turns off. SetTheme then picks
                // whichever flag is still on, checking light, dark and then system.
                if (!value) SetTheme();
            }
        }

        public bool UseLightTheme
        {
            get => _useLightTheme;
            set
            {
                SetProperty(ref _useLightTheme, value);
                Settings.Default.UseLightTheme = value;
                Settings.Default.Save();
                if (!value) SetTheme();
            }
        }

        /// <summary>
        /// True only when both the default-proxy and custom-proxy switches are off. A null
        /// ProxySettings fails the pattern and yields false.
        /// </summary>
        public bool UseNoProxy => EvdaniaHubConfig.ProxySettings is
        {
            UseDefaultProxy: false,
            UseProxy: false
        };

        public bool UseSystemTheme
        {
            get => _useSystemTheme;
            set
            {
                SetProperty(ref _useSystemTheme, value);
                Settings.Default.UseSystemTheme = value;
                Settings.Default.Save();
                if (!value) SetTheme();
            }
        }
        public string Version { get; set; }
        public ICommand ViewLogCommand { get; set; }
        /// <summary>
        /// A fixed list of two display-name and language-code pairs.
        /// </summary>
        public IReadOnlyList<HubLanguage> Languages { get; set; } = new List<HubLanguage>
        {
            new("Deutsch", "de"),
            new("English", "en")
        };

        /// <summary>
        /// Called by the messenger when an update is announced. Only the URL is kept;
        /// InstallSelfUpdate reads it later.
        /// </summary>
        public void Receive(HubSelfUpdateMessage message)
        {
            IsSelfUpdateAvailable = true;
            _selfUpdateUrl = message.Value.DownloadUrl;
        }

        /// <summary>
        /// Tries three routes in order, each by a GET to the same HTTPS site: direct, the system
        /// proxy with the current user's credentials, then the custom proxy. The first success sets
        /// the matching flag, broadcasts a ConnectionStateChangeMessage and returns. With auto true
        /// every route is tried; with auto false only the route matching the current mode is tried.
        /// Example: a manual test with UseDefaultProxy on skips the direct and custom routes. A
        /// failing system proxy then reports NotConnected even if a direct route would work.
        /// </summary>
        private async void TestConnection(bool auto = true)
        {
            IsTesting = true;

            // A fixed one-second pause after IsTesting turns on, before any request is sent.
            await Task.Delay(1000);
            try
            {
                // The condition reduces to auto || UseNoProxy.
                if (auto || (!auto && UseNoProxy))
                {
                    using HttpClient directClient = new();
                    directClient.Timeout = TimeSpan.FromSeconds(10);
                    // A non-success status does not throw; it falls through to the next route. A
                    // timeout or network error does the same through the catch.
                    if ((await directClient.GetAsync("https://evdania.de/")).IsSuccessStatusCode)
                    {
                        IsAutoProxyConnected = false;
                        IsCustomProxyConnected = false;
                        IsDirectlyConnected = true;
                        IsNotConnection = false;
                        IsTesting = false;
                        WeakReferenceMessenger.Default.Send(
                            new ConnectionStateChangeMessage(ConnectionState.DirectlyConnected));
                        return;
                    }
                }
            }
            catch (Exception exception)
            {
                Log.Warning(exception, "Not directly connected");
            }

            try
            {
                if (auto || (!auto && EvdaniaHubConfig.ProxySettings.UseDefaultProxy))
                {
                    // DefaultCredentials lets a system proxy that requires authentication accept
                    // the current Windows user.
                    HttpClientHandler handler = new()
                    {
                        DefaultProxyCredentials = CredentialCache.DefaultCredentials,
                        UseProxy = true
                    };
                    using HttpClient directClient = new(handler);
                    directClient.Timeout = TimeSpan.FromSeconds(10);
                    if ((await directClient.GetAsync("https://evdania.de/")).IsSuccessStatusCode)
                    {
                        IsDirectlyConnected = false;
                        IsAutoProxyConnected = true;
                        IsCustomProxyConnected = false;
                        IsNotConnection = false;

                        // A successful probe switches the config to the default proxy. If that
                        // setter raises PropertyChanged, HubSettingsChanged blanks the custom
                        // proxy fields and the config is saved.
                        EvdaniaHubConfig.ProxySettings.UseDefaultProxy = true;
                        WeakReferenceMessenger.Default.Send(
                            new ConnectionStateChangeMessage(ConnectionState.AutoProxyConnected));
                        IsTesting = false;
                        return;
                    }
                }
            }
            catch (Exception exception)
            {
                Log.Warning(exception, "Not connected via default proxy");
            }

            try
            {
                if (auto || (!auto && EvdaniaHubConfig.ProxySettings.UseProxy))
                {
                    // This client times out after two seconds, against ten for the other routes.
                    // With UseProxy off it carries no explicit proxy.
                    using var directClient = GetProxyHttpClient();
                    if ((await directClient.GetAsync("https://evdania.de/")).IsSuccessStatusCode)
                    {
                        IsDirectlyConnected = false;
                        IsAutoProxyConnected = false;
                        IsCustomProxyConnected = true;
                        WeakReferenceMessenger.Default.Send(
                            new ConnectionStateChangeMessage(ConnectionState.CustomProxyConnected));
                        IsNotConnection = false;
                        IsTesting = false;
                        return;
                    }
                }
            }
            catch (Exception exception)
            {
                Log.Warning(exception, "Not connected via custom proxy");
            }

            // Reached only when every attempted route failed or was skipped.
            IsAutoProxyConnected = false;
            IsCustomProxyConnected = false;
            IsDirectlyConnected = false;
            IsNotConnection = true;
            WeakReferenceMessenger.Default.Send(new ConnectionStateChangeMessage(ConnectionState.NotConnected));
            Log.Warning("Not connected to the internet");
            IsTesting = false;
        }

        private HttpClient GetProxyHttpClient()
        {
            ArgumentNullException.ThrowIfNull(nameof(EvdaniaHubConfig.ProxySettings));

            var handler = !EvdaniaHubConfig.ProxySettings.UseProxy
                ? new Http2Handler { AutomaticDecompression = DecompressionMethods.All }
                : new Http2Handler
                {
                    Proxy = new WebProxy(
                        new Uri($"{EvdaniaHubConfig.ProxySettings.Url}:{EvdaniaHubConfig.ProxySettings.Port}")),
                    AutomaticDecompression = DecompressionMethods.All
                };

            // Credentials are attached only when a proxy exists and both user name and password
            // are non-empty. If either is empty, the proxy is used without credentials.
            if (handler.Proxy != null &&
                !string.IsNullOrEmpty(EvdaniaHubConfig.ProxySettings.UserName) &&
                !string.IsNullOrEmpty(EvdaniaHubConfig.ProxySettings.Password))
                handler.Proxy.Credentials =
                    new NetworkCredential(EvdaniaHubConfig.ProxySettings.UserName,
                        EvdaniaHubConfig.ProxySettings.Password);

            return new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(2) };
        }

        /// <summary>
        /// Uses the last path segment of the download URL as the local name; a URL ending in
        /// /HubSetup.msi becomes HubSetup.msi in the temp folder. A null URL gives a null name, and
        /// nothing happens. A failed download deletes any partial file instead of installing.
        /// </summary>
        private async void InstallSelfUpdate()
        {
            var fileName = Path.GetFileName(_selfUpdateUrl);
            if (fileName != null)
            {
                var msiFileName = Path.Combine(Path.GetTempPath(), fileName);
                if (await DownloadSelfUpdateAsync(msiFileName)) InstallUpdate(msiFileName);

                else if (File.Exists(msiFileName)) File.Delete(msiFileName);
            }
        }

        /// <summary>
        /// Checks in turn that the MSI still exists, that the process path is known, that its
        /// directory is non-empty, and that a Helper subfolder holds the helper executable. Each
        /// failed check logs and shows its own dialog. On success the helper is copied to temp and
        /// started elevated with the install verb, the MSI path and the install directory. This
        /// process then exits with code 0.
        /// </summary>
        private void InstallUpdate(string msiFileName)
        {
            if (File.Exists(msiFileName))
            {
                try
                {
                    // The old copy is removed first because File.Copy without overwrite throws
                    // when the target already exists.
                    var tempHelperPath = Path.Combine(Path.GetTempPath(), "evdania.Hub.Helper.exe");
                    if (File.Exists(tempHelperPath))
                    {
                        Log.Logger.Debug("Removing old helper");
                        File.Delete(tempHelperPath);
                    }

                    if (Environment.ProcessPath != null)
                    {
                        var directoryName = Path.GetDirectoryName(Environment.ProcessPath);
                        if (!string.IsNullOrEmpty(directoryName))
                        {
                            var helperPath = Path.Combine(directoryName, "Helper", "evdania.Hub.Helper.exe");
                            if (File.Exists(helperPath))
                            {
                                File.Copy(helperPath, tempHelperPath);
                                Log.Logger.Debug("Helper copied to {Path}", tempHelperPath);

                                try
                                {
                                    // Both paths are wrapped in quotes so that paths containing
                                    // spaces arrive as single arguments.
                                    var arg =
                                        $"install \"{msiFileName}\" \"{directoryName}\"";
                                    // runas needs UseShellExecute and asks Windows for elevation.
                                    // Refusing the prompt makes Process.Start throw a
                                    // Win32Exception, which is handled below.
                                    ProcessStartInfo startInfo = new(tempHelperPath, arg)
                                    {
                                        UseShellExecute = true,
                                        CreateNoWindow = true,
                                        Verb = "runas",
                                        WindowStyle = ProcessWindowStyle.Hidden
                                    };
                                    Log.Logger.Debug("Starting self update helper {Path} with args {Args}",
                                        startInfo.FileName, startInfo.Arguments);
                                    var process = Process.Start(startInfo);
                                    if (process == null)
                                        throw new Win32Exception("Self-Update-Process is null");
                                    Log.Logger.Information("Starting self update. Shutting down");
                                    // Ends the process at once, so SelfUpdateProgress is not reset
                                    // on this path.
                                    Environment.Exit(0);
                                }
                                catch (Win32Exception e)
                                {
                                    // Fallback offers to send the installer by mail. The chosen
                                    // button's text is compared case-insensitively with the
                                    // send-mail button text, and a null result counts as declined.
                                    Log.Logger.Error(e, "Could not start update-process");
                                    if (HubDialogHelper
                                            .ShowTaskDialog(Resources
                                                    .SettingsViewModel_InstallUpdate_Caption_UpdateProcess,
                                                Resources
                                                    .SettingsViewModel_InstallUpdate_Heading_UpdateProcessFailed,
                                                Resources.SettingsViewModel_InstallUpdate_SendMailText,
                                                TaskDialogIcon.Information,
                                                new TaskDialogButtonCollection
                                                {
                                                    TaskDialogButton.Cancel,
                                                    new TaskDialogCommandLinkButton(
                                                        Resources
                                                            .SettingsViewModel_InstallUpdate_SendEMailButtonText,
                                                        Resources
                                                            .SettingsViewModel_InstallUpdate_SendEMailButtonDesc)
                                                }, _parentWindow).Text?.Equals(Resources
                                                .SettingsViewModel_InstallUpdate_SendEMailButtonText,
                                            StringComparison.InvariantCultureIgnoreCase) ??
                                        false)
                                    {
                                        // The MSI is moved, not copied, to the chosen location,
                                        // replacing any file already there. The formatted resource
                                        // text, with the URL-encoded path and download URL, is
                                        // then opened through the shell. Exceptions here fall
                                        // through to the outer catch and its unexpected-error
                                        // dialog.
                                        VistaSaveFileDialog saveFileDialog = new()
                                        {
                                            Filter = "msi|*.msi", FileName = Path.GetFileName(msiFileName)
                                        };
                                        if (saveFileDialog.ShowDialog(_parentWindow) == true)
                                        {
                                            if (File.Exists(saveFileDialog.FileName))
                                                File.Delete(saveFileDialog.FileName);
                                            File.Move(msiFileName, saveFileDialog.FileName);
                                            Process.Start(new ProcessStartInfo(string.Format(
                                                    Resources.SettingsViewModel_InstallSelfUpdate_MailText,
                                                    HttpUtility.UrlEncode(saveFileDialog.FileName),
                                                    HttpUtility.UrlEncode(_selfUpdateUrl)))
                                                { UseShellExecute = true });
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Reached when the helper is missing from the Helper folder beside
                                // the executable; the dialog names the expected path.
                                Log.Logger.Warning(
                                    $"The file at {helperPath} could not be found or does not exist");
                                HubDialogHelper.ShowTaskDialog(Resources
                                        .SettingsViewModel_InstallUpdate_Caption_UpdateProcess,
                                    Resources
                                        .SettingsViewModel_InstallUpdate_Heading_UpdateProcessFailed,
                                    string.Format(
                                        Resources
                                            .SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_NoUpdateFile,
                                        helperPath), TaskDialogIcon.Warning,
                                    new TaskDialogButtonCollection { TaskDialogButton.OK }, _parentWindow);
                            }
                        }
                        else
                        {
                            // Reached when the directory part of the process path is null or
                            // empty.
                            Log.Logger.Warning("The process path of the evdania-Hub could not be determined");
                            HubDialogHelper.ShowTaskDialog(Resources
                                    .SettingsViewModel_InstallUpdate_Caption_UpdateProcess,
                                Resources.SettingsViewModel_InstallUpdate_Heading_UpdateProcessFailed,
                                Resources
                                    .SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_ProcessPathEmpty,
                                TaskDialogIcon.Warning,
                                new TaskDialogButtonCollection { TaskDialogButton.OK }, _parentWindow);
                        }
                    }
                    else
                    {
                        // Reached when Environment.ProcessPath is null.
                        Log.Logger.Warning(
                            "The process file of the evdania-Hub could not be found in the expected directory");
                        HubDialogHelper.ShowTaskDialog(Resources
                                .SettingsViewModel_InstallUpdate_Caption_UpdateProcess,
                            Resources.SettingsViewModel_InstallUpdate_Heading_UpdateProcessFailed,
                            Resources
                                .SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_ProcessFileNotFound,
                            TaskDialogIcon.Warning,
                            new TaskDialogButtonCollection { TaskDialogButton.OK }, _parentWindow);
                    }
                }
                catch (Exception exception)
                {
                    // Any other exception lands here, including failures deleting or copying the
                    // helper or moving the MSI.
                    Log.Logger.Error(exception, "Could not install self update");
                    HubDialogHelper.ShowTaskDialog(
                        Resources.SettingsViewModel_InstallUpdate_Caption_UpdateProcess,
                        Resources.SettingsViewModel_InstallUpdate_Heading_UpdateProcessFailed,
                        Resources.SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_UnexpectedError,
                        TaskDialogIcon.Warning,
                        new TaskDialogButtonCollection { TaskDialogButton.OK }, _parentWindow);
                }
            }
            else
            {
                // Reached when the downloaded MSI is gone by the time installation starts.
                Log.Logger.Warning(
                    $"The downloaded file for the evdania-Hub self update does not exist anymore under the expected path : {msiFileName}");
                HubDialogHelper.ShowTaskDialog(
                    Resources.SettingsViewModel_InstallUpdate_Caption_UpdateProcess,
                    Resources.SettingsViewModel_InstallUpdate_Heading_UpdateProcessFailed, string.Format(
                        Resources.SettingsViewModel_InstallUpdate_Text_UpdateProcessFailed_MsiFileNotFound,
                        msiFileName), TaskDialogIcon.Warning,
                    new TaskDialogButtonCollection { TaskDialogButton.OK }, _parentWindow);
            }

            // Returns to -1 so that no download shows as running. Runs after every path that does
            // not exit the process.
            SelfUpdateProgress = -1;
        }

        /// <summary>
        /// Deletes any earlier file, then streams the download to it while forwarding progress; a
        /// missing percentage is reported as 0. The configured proxy settings are passed to the
        /// downloader. Any exception, including a null URL from the guard, shows the
        /// download-failed dialog and returns false, and the caller then deletes the file.
        /// </summary>
        private async Task<bool> DownloadSelfUpdateAsync(string fileName)
        {
            try
            {
                if (File.Exists(fileName)) File.Delete(fileName);
                ArgumentNullException.ThrowIfNull(_selfUpdateUrl, nameof(_selfUpdateUrl));
                using var client = new HttpClientDownloadWithProgress(_selfUpdateUrl, fileName,
                    CancellationToken.None, _evdaniaHubConfig.ProxySettings);
                client.ProgressChanged += (_, _, percentage) => SelfUpdateProgress = percentage ?? 0;
                await client.StartDownload();
                return true;
            }
            catch (Exception exception)
            {
                Log.Logger.Error(exception, "Could not download self update");
                HubDialogHelper.ShowTaskDialog(Resources.Headline_Download,
                    Resources.Title_Download_Fail, Resources.Desc_Download_Fail, TaskDialogIcon.Warning,
                    new TaskDialogButtonCollection { TaskDialogButton.OK }, _parentWindow);
                return false;
            }
        }

        /// <summary>
        /// Priority is light, then dark, then system. The system case asks Windows for its base
        /// colour; a null answer leaves the theme empty, and nothing is swapped. For "Dark" it
        /// loads the MahApps Themes/Dark.Blue.xaml dictionary and Styles/DarkHubColors.xaml.
        /// </summary>
        private void SetTheme()
        {
            var theme = string.Empty;
            if (_useLightTheme) theme = "Light";
            else if (_useDarkTheme) theme = "Dark";
            else if (_useSystemTheme) theme = WindowsThemeHelper.GetWindowsBaseColor() ?? string.Empty;
            if (theme.IsNotNullOrEmpty())
            {
                var dictionaries = Application.Current.Resources.MergedDictionaries;
                // Single needs exactly one merged dictionary whose source matches each text; none
                // or several throw. The application must therefore hold exactly one theme
                // dictionary and one colour dictionary before each swap.
                dictionaries.Remove(dictionaries.Single(s => s.Source.ToString().Contains("Styles/Themes")));
                dictionaries.Remove(dictionaries.Single(s => s.Source.ToString().Contains("HubColors")));
                dictionaries.Add(new ResourceDictionary
                {
                    Source = new Uri("pack://application:,,,/MahApps.Metro;component/Styles/Themes/" + theme +
                                     ".Blue.xaml",
                        UriKind.RelativeOrAbsolute)
                });
                // A relative URI resolved against the application, so each theme name used needs a
                // matching HubColors file under Styles.
                dictionaries.Add(new ResourceDictionary
                {
                    Source = new Uri("Styles/" + theme + "HubColors.xaml", UriKind.RelativeOrAbsolute)
                });
            }
        }

        /// <summary>
        /// Only a process that is not running as administrator relaunches itself; an elevated
        /// process does nothing here. The child runs elevated with "autostart true" or "autostart
        /// false", and this thread waits for it, blocking the UI until it exits. A non-zero exit
        /// code shows a warning dialog.
        /// </summary>
        private void SetAutoStart(bool value)
        {
            if (!CliHelper.IsAdministrator())
            {
                Assembly? assembly = Assembly.GetEntryAssembly();
                if (assembly is not null)
                {
                    // The entry assembly location can end in .dll. Changing the extension points
                    // at the launcher, so Hub.dll becomes Hub.exe.
                    var assemblyPath = Path.ChangeExtension(assembly.Location, ".exe");
                    if (File.Exists(assemblyPath))
                    {
                        var process = Process.Start(new ProcessStartInfo(assemblyPath,
                            "autostart " + (value ? "true" : "false"))
                        {
                            UseShellExecute = true,
                            Verb = "runas"
                        });
                        process?.WaitForExit();
                        if (process != null && process.ExitCode != 0)
                        {
                            Log.Logger.Warning("Could not set autostart");
                            HubDialogHelper.ShowTaskDialog(Resources.Headline_Autostart,
                                Resources.Title_AutoStart_NotSet,
                                Resources.Desc_AutoStart_NotSet,
                                TaskDialogIcon.Warning,
                                new TaskDialogButtonCollection { TaskDialogButton.OK }, _parentWindow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both handlers write the whole config to Config.json on every change.
        /// </summary>
        private void SubscribeToConfigChanges()
        {
            EvdaniaHubConfig.OtherSettings.PropertyChanged += OtherSettings_PropertyChanged;
            EvdaniaHubConfig.ProxySettings.PropertyChanged += ProxySettings_PropertyChanged;
        }

        /// <summary>
        /// The config is saved before the language check, so the new code is already on disk when a
        /// new instance starts. Only a LanguageCode change prompts. A restart answer, matched by
        /// exact button text, hides the tray icon, starts a new instance with "restart --source
        /// language" and exits. A missing assembly or executable is only logged, and the current
        /// process keeps running.
        /// </summary>
        private void OtherSettings_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            EvdaniaHubConfig.SaveToFile(_settingsFilePath!);
            if (e.PropertyName == nameof(EvdaniaHubConfig.OtherSettings.LanguageCode))
            {
                TaskDialogButton restartBtn = new(Resources
                    .SettingsViewModel_OtherSettings_RebootDialog_RebootButtonText);
                TaskDialogButton noRestartClicked = new(Resources
                    .SettingsViewModel_OtherSettings_RebootDialog_NotNowButtonText);
                if (HubDialogHelper.ShowTaskDialog(Resources.Headline_Language,
                            Resources.Title_Language, Resources.Desc_Language, TaskDialogIcon.Information,
                            new TaskDialogButtonCollection
                            {
                                restartBtn,
                                noRestartClicked
                            }, _parentWindow).Text ==
                    Resources.SettingsViewModel_OtherSettings_RebootDialog_RebootButtonText)
                {
                    Assembly? assembly = Assembly.GetEntryAssembly();
                    if (assembly is not null)
                    {
                        var assemblyPath = Path.ChangeExtension(assembly.Location, ".exe");
                        if (File.Exists(assemblyPath))
                        {
                            // The tray icon is hidden through the messenger before the process
                            // exits.
                            WeakReferenceMessenger.Default.Send(new TaskbarIconVisibilityMessage(Visibility.Hidden));
                            ProcessStartInfo startInfo = new(assemblyPath, "restart --source language")
                                { UseShellExecute = true };
                            Log.Logger.Information("Starting new instance of hub with new language: {FileName}",
                                startInfo.FileName);
                            Process.Start(startInfo);
                            Environment.Exit(0);
                        }
                        else Log.Logger.Warning("Could not find own assembly to start at {Path}", assemblyPath);
                    }
                    else Log.Logger.Warning("Could not restart, because assembly was not found");
                }
            }
        }

        /// <summary>
        /// Saves the full config on every proxy property change.
        /// </summary>
        private void ProxySettings_PropertyChanged(object? sender, PropertyChangedEventArgs e) =>
            EvdaniaHubConfig.SaveToFile(_settingsFilePath!);

        /// <summary>
        /// Opens the most recently written file in the log directory with its associated program.
        /// Problems are collected into one message and shown in a single warning dialog. When the
        /// file opens, the builder stays empty and no dialog appears.
        /// </summary>
        private void ViewCurrentLog()
        {
            var fileName = Path.GetDirectoryName(Evdania.Logger.Serilog.Logger.LogFileName);
            StringBuilder stringBuilder = new();
            if (fileName is null)
                fileName = "";
            DirectoryInfo info = new(fileName);
            if (info is { Exists: true })
            {
                // MaxBy returns null for an empty folder, which leads to the no-file message.
                FileInfo? lastFileInfo = info.GetFiles().MaxBy(x => x.LastWriteTimeUtc);
                if (lastFileInfo != null)
                {
                    try
                    {
                        Process.Start(new ProcessStartInfo(lastFileInfo.FullName)
                            { UseShellExecute = true });
                    }
                    catch (Exception e)
                    {
                        Log.Logger.Error(e, "Could not open log file ({LogFileName}) in default program",
                            lastFileInfo.FullName);
                        stringBuilder.AppendLine(e.Message);
                    }
                }
                else
                {
                    Log.Logger.Warning("No file was found in the {Directory} directory", info.FullName);
                    stringBuilder.AppendLine(string.Format(Resources.NoFileInFolder, info.FullName));
                }
            }
            else
            {
                Log.Logger.Warning("The directory for log files could not be found. Expected: {FileName}",
                    Evdania.Logger.Serilog.Logger.LogFileName);
                stringBuilder.AppendLine(string.Format(Resources.LogFileFolderNotFound, Evdania.Logger.Serilog.Logger.LogFileName));
            }

            var message = stringBuilder.ToString();
            if (!string.IsNullOrEmpty(message))
                HubDialogHelper.ShowTaskDialog(Resources.Dialog_Heading_LogFile,
                    Resources.Dialog_Caption_LogFile, message, TaskDialogIcon.Warning,
                    new TaskDialogButtonCollection { TaskDialogButton.OK }, _parentWindow);
        }

        /// <summary>
        /// Recursively deletes the Cache folder under the program data directory. A missing folder
        /// does nothing, and errors are only logged, with no dialog.
        /// </summary>
        private void ClearCache()
        {
            try
            {
                var cacheDir = Path.Combine(SpecialPath.ProgramDataDir, "Cache");
                if (Directory.Exists(cacheDir))
                {
                    Log.Logger.Information("Clear cache at {Dir}", cacheDir);
                    Directory.Delete(cacheDir, true);
                }
            }
            catch (Exception e)
            {
                Log.Logger.Error(e, "Could not clear cache");
            }
        }

        /// <summary>
        /// Pairs a display name with its language code for the Languages list.
        /// </summary>
        internal record HubLanguage(string LanguageName, string LanguageCode);
    }
}
