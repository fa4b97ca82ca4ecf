/*
 * Works out how the application reaches the internet on first start and exposes the result as four
 * mutually exclusive flags for the view to bind to. TestConnection tries three routes in order,
 * stopping at the first one that returns a success status: a plain direct request, the system
 * default proxy with the logged-on user's credentials, and then the custom proxy from the
 * configuration through GetProxyHttpClient. The flags can also be set from outside, through
 * ConnectionStateChangeMessage broadcasts that Receive handles. SettingsViewModel supplies the
 * proxy configuration, and a successful default-proxy test writes back into it.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using evdania.Hub.UI.Util;
using evdania.Hub.UI.Util.Messages;
using evdania.Hub.UI.Util.ValidationRules;
using Serilog;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;

namespace evdania.Hub.UI.ViewModels
{
    /// <summary>
    /// Registered with the messenger as a recipient, so connection results reported elsewhere
    /// update the same flags the local test sets.
    /// </summary>
    internal class FirstStartViewModel : ObservableObject, IRecipient<ConnectionStateChangeMessage>
    {
        /// <summary>
        /// After a finished test or a received message, exactly one of these four flags is true.
        /// </summary>
        private bool _isAutoProxyConnected;
        private bool _isCustomProxyConnected;
        private bool _isDirectlyConnected;
        private bool _isNotConnection;
        /// <summary>
        /// True from the start of a test until one of its exit paths clears it.
        /// </summary>
        private bool _isTesting;
        private SettingsViewModel _settingsViewModel;
        /// <summary>
        /// Snapshot of the configured proxy settings, taken by TestConnection before any request
        /// and read by GetProxyHttpClient.
        /// </summary>
        private ProxySettings _proxySettings;
        public ICommand CloseStartViewCommand { get; set; }
        public bool IsAutoProxyConnected
        {
            get => _isAutoProxyConnected;
            set => SetProperty(ref _isAutoProxyConnected, value);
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

        public bool IsTesting
        {
            get => _isTesting;
            set => SetProperty(ref _isTesting, value);
        }

        public ICommand OpenMoreInformationCommand { get; set; }

        public SettingsViewModel SettingsViewModel
        {
            get => _settingsViewModel;
            set => SetProperty(ref _settingsViewModel, value);
        }

        public ICommand TestConnectionCommand { get; set; }

        public FirstStartViewModel(SettingsViewModel settingsViewModel)
        {
            _settingsViewModel = settingsViewModel;

            // This is async void, so it runs only until its first await and then returns. The
            // command assignments below therefore still happen while the automatic test is
            // pending.
            TestConnection();
            
            // The manual test is enabled for no proxy, a default proxy, or a custom proxy whose
            // URL is non-empty and whose port is above zero.
            TestConnectionCommand = new RelayCommand(() => { TestConnection(false); },
                () => SettingsViewModel.UseNoProxy || (SettingsViewModel.EvdaniaHubConfig.ProxySettings.UseProxy
                                                       && SettingsViewModel.EvdaniaHubConfig.ProxySettings.Url.IsNotNullOrEmpty()
                                                       && SettingsViewModel.EvdaniaHubConfig.ProxySettings.Port.IsGreaterThanZero())
                                                       || SettingsViewModel.EvdaniaHubConfig.ProxySettings.UseDefaultProxy);


            OpenMoreInformationCommand = new RelayCommand(OpenHelpStartPage);

            // The default messenger holds only a weak reference, so this registration does not by
            // itself keep the view model alive.
            WeakReferenceMessenger.Default.RegisterAll(this);
        }

        private void OpenHelpStartPage()
        {
            try
            {
                // UseShellExecute is needed so the system's default handler opens the web address
                // instead of it being run as a program.
                Process.Start(new ProcessStartInfo("https://vendor.example/help.php?app=hub" + UI.Properties.Settings.Default.LanguageCode + "&hid=start") { UseShellExecute = true });
            }
            catch (Exception e)
            {
                Log.Logger.Error(e, "Could not open help");
            }
        }

        /// <summary>
        /// With auto true, all three routes are tried. With auto false, only the routes enabled in
        /// the current settings run. A route that throws is logged, while a route that answers with
        /// a non-success status falls through silently; if none succeeds, IsNotConnection is set.
        /// </summary>
        private async void TestConnection(bool auto = true)
        {
            IsTesting = true;
            // Delays one second before any request, so the testing state stays visible for at
            // least that long.
            await Task.Delay(1000);

            // Read after the delay, so settings edited in the meantime are the ones tested.
            _proxySettings = SettingsViewModel.EvdaniaHubConfig.ProxySettings;

            try
            {
                if (auto || (!auto && SettingsViewModel.UseNoProxy))
                {
                    using HttpClient directClient = new();
                    directClient.Timeout = TimeSpan.FromSeconds(10);

                    // Only a success status ends the test here; any other response moves on to the
                    // default-proxy attempt.
                    if ((await directClient.GetAsync("https://vendor.example/")).IsSuccessStatusCode)
                    {
                        IsAutoProxyConnected = false;
                        IsCustomProxyConnected = false;
                        IsDirectlyConnected = true;
                        IsNotConnection = false;

                        IsTesting = false;
                        return;
                    }
                }
            }
            catch (Exception e1)
            {
                Log.Logger.Warning(e1, "Not connected");
            }

            try
            {
                // Second route: the system-configured proxy, authenticating with the current
                // user's default credentials.
                if (auto || (!auto && SettingsViewModel.EvdaniaHubConfig.ProxySettings.UseDefaultProxy))
                {
                    using HttpClient directClient = new(new HttpClientHandler
                    {
                        DefaultProxyCredentials = CredentialCache.DefaultCredentials,
                        UseProxy = true
                    });
                    directClient.Timeout = TimeSpan.FromSeconds(10);

                    if ((await directClient.GetAsync("https://vendor.example/")).IsSuccessStatusCode)
                    {
                        IsDirectlyConnected = false;
                        IsAutoProxyConnected = true;
                        IsCustomProxyConnected = false;
                        IsNotConnection = false;

                        // Persists the working route into the configuration, so later requests use
                        // the default proxy.
                        SettingsViewModel.EvdaniaHubConfig.ProxySettings.UseDefaultProxy = true;

                        IsTesting = false;
                        return;
                    }
                }
            }
            catch (Exception e1)
            {
                Log.Logger.Warning(e1, "Not connected");
            }

            try
            {
                // Third route. In auto mode it runs even when UseProxy is false;
                // GetProxyHttpClient then builds a handler with no explicit proxy.
                if (auto || (!auto && SettingsViewModel.EvdaniaHubConfig.ProxySettings.UseProxy))
                {
                    using HttpClient directClient = GetProxyHttpClient();

                    if ((await directClient.GetAsync("https://vendor.example/")).IsSuccessStatusCode)
                    {
                        IsDirectlyConnected = false;
                        IsAutoProxyConnected = false;
                        IsCustomProxyConnected = true;
                        IsNotConnection = false;

                        IsTesting = false;
                        return;
                    }
                }
            }
            catch (Exception e2)
            {
                Log.Logger.Warning(e2, "Not connected");
            }

            // Reached only when no attempted route returned a success status, including the case
            // where none was attempted.
            IsAutoProxyConnected = false;
            IsCustomProxyConnected = false;
            IsDirectlyConnected = false;
            IsNotConnection = true;

            IsTesting = false;
        }

        /// <summary>
        /// Builds the client for the custom-proxy route from _proxySettings, so TestConnection must
        /// assign that field first.
        /// </summary>
        private HttpClient GetProxyHttpClient()
        {
            ArgumentNullException.ThrowIfNull(nameof(_proxySettings));

            Http2Handler proxyHttp2Handler = !_proxySettings.UseProxy ?
                new Http2Handler { AutomaticDecompression = DecompressionMethods.All } :
                new Http2Handler
                {
                    Proxy = new WebProxy(new Uri($"{_proxySettings.Url}:{_proxySettings.Port}")),
                    AutomaticDecompression = DecompressionMethods.All
                };

            // Credentials are attached only when both user name and password are non-empty and a
            // proxy was actually configured above.
            if (!string.IsNullOrEmpty(_proxySettings.UserName) && !string.IsNullOrEmpty(_proxySettings.Password))
            {
                if (proxyHttp2Handler.Proxy != null)
                {
                    proxyHttp2Handler.Proxy.Credentials =
                        new NetworkCredential(_proxySettings.UserName, _proxySettings.Password);
                }
            }

            // This client times out after 2 seconds, while the other two routes allow 10.
            return new HttpClient(proxyHttp2Handler) { Timeout = TimeSpan.FromSeconds(2) };
        }

        /// <summary>
        /// Maps a broadcast connection state onto the flags without running a network test, and it
        /// does not change IsTesting.
        /// </summary>
        public void Receive(ConnectionStateChangeMessage message)
        {
            switch (message.Value)
            {
                case ConnectionState.DirectlyConnected:
                    IsDirectlyConnected = true;
                    IsAutoProxyConnected = false;
                    IsCustomProxyConnected = false;
                    IsNotConnection = false;
                    break;
                case ConnectionState.AutoProxyConnected:
                    IsDirectlyConnected = false;
                    IsAutoProxyConnected = true;
                    IsCustomProxyConnected = false;
                    IsNotConnection = false;
                    break;
                case ConnectionState.CustomProxyConnected:
                    IsDirectlyConnected = false;
                    IsAutoProxyConnected = false;
                    IsCustomProxyConnected = true;
                    IsNotConnection = false;
                    break;
                case ConnectionState.NotConnected:
                // Any state value not listed above is treated as no connection.
                default:
                    IsDirectlyConnected = false;
                    IsAutoProxyConnected = false;
                    IsCustomProxyConnected = false;
                    IsNotConnection = true;
                    break;
            }
        }
    }
}
