#region

using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Humanizer;
using evdania.Hub.UI.CLI;
using evdania.Hub.UI.Controls;
using evdania.Hub.UI.Properties;
using evdania.Hub.UI.Services;
using evdania.Hub.UI.Util;
using evdania.Hub.UI.Util.Messages;
using evdania.Hub.UI.Util.ValidationRules;
using evdania.Hub.UI.Views;
using Evdania.Util.Core;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;

#endregion

namespace evdania.Hub.UI.ViewModels;

/// <summary>
///     The view model for the <see cref="MainView" />
/// </summary>
internal partial class MainViewModel : ObservableObject, IRecipient<HubSelfUpdateMessage>,
                                       IRecipient<RunProductDetectionMessage>,
                                       IRecipient<OpenProxySettingsMessage>,
                                       IRecipient<TaskbarIconVisibilityMessage>,
                                       IRecipient<ShowChangelogWindowMessage>,
                                       IRecipient<ShowHubWindowMessage>,
                                       IDisposable,
                                       IRecipient<WindowsShutdownMessage>
{
    /// <summary>
    ///     The hub data service which encapsulates the logic for detecting and updating products
    /// </summary>
    private readonly HubDataService _hubDataService;

    private readonly NamedPipeIpcServer _namedPipeServer;
    private readonly string _settingsFilePath = Path.Combine(SpecialPath.ProgramSettingsDir, "Config.json");
    private ApplicationViewModel _applicationViewModel;
    private int _availableUpdates;
    private ContactViewModel _contactViewModel;
    private FirstStartViewModel _firstStartViewModel;
    private ImageSource _iconImageSource;

    // Taskbar icon
    private string _iconToolTipText;

    private System.Windows.Visibility _iconVisibility;
    private bool _isSelfUpdateAvailable;
    private RelayCommand _openHelpCommand;
    private RelayCommand _searchForUpdatesCommand;
    private int _selectedIndex;
    private string _selfUpdateBadge;
    private SettingsViewModel _settingsViewModel;

    /// <summary>
    ///     If the start view should be shown
    /// </summary>
    private bool _showFirstStart;
    private RelayCommand _taskBarActivateIfOpenCommand;
    private RelayCommand _toggleExpertSettingsCommand;
    private UpdatesViewModel _updatesViewModel;

    /// <summary>
    ///     Initializes a new instance of the <see cref="MainViewModel" /> class.
    /// </summary>
    /// <param name="window">The window the view model belongs to.</param>
    public MainViewModel(MainView window)
    {
        _iconToolTipText = "evdania-Hub";
        _iconImageSource = new BitmapImage(
            new Uri("pack://application:,,,/evdania.Hub.UI;component/Resources/Hub-Icon-Weiss.ico"));

        ParentWindow = window;

        // Use the dispatcher given by the window to allow invoking methods from other threads
        MainDispatcher = ParentWindow.Dispatcher;

        // Settings must be loaded before HubDataService is created, because the service receives
        // EvdaniaHubConfig. On the first start this also sets ShowFirstStart, which the hide
        // check further down reads.
        LoadSettings();

        // LoadSettings always leaves EvdaniaHubConfig non-null: a failed load falls back to
        // defaults. So the service never gets a null config.
        _hubDataService = new HubDataService(ParentWindow, EvdaniaHubConfig);

        // Register receivers for messages
        IMessengerExtensions.Register<HubSelfUpdateMessage>(WeakReferenceMessenger.Default, this);
        IMessengerExtensions.Register<OpenProxySettingsMessage>(WeakReferenceMessenger.Default, this);
        IMessengerExtensions.Register<ShowChangelogWindowMessage>(WeakReferenceMessenger.Default, this);
        IMessengerExtensions.Register<ShowHubWindowMessage>(WeakReferenceMessenger.Default, this);

        IMessengerExtensions.Register<TaskbarIconVisibilityMessage>(WeakReferenceMessenger.Default, this);

        // Register this view model as receiver for product detection requests
        IMessengerExtensions.Register<RunProductDetectionMessage>(WeakReferenceMessenger.Default, this);

        // Setup command bindings
        InitializeCommands();

        // Setup view models
        InitializeViewModels();

        // Setup active services
        InitializeUpdateBadge();
        // This needs SynchronizationContext.Current, so the constructor has to run on the UI
        // thread. Otherwise InitializeUpdateIconAnimation throws.
        InitializeUpdateIconAnimation();

        // Start hub ui backend
        _hubDataService.Start();

        // Start controlling named pipe server
        _namedPipeServer = new NamedPipeIpcServer(_hubDataService);
        // The pipe server is started only after the data service, because it is constructed around
        // that service. Requests from other instances would otherwise reach a backend that has not
        // started.
        _namedPipeServer.Start();

        // Notify user if cache dir does not exists and we don't have rights to create it
        if (ToastNotificationService.NoAccessToCache)
        {
            // This is shown before the window is hidden, and the dialog blocks the constructor
            // until the user answers.
            HandleMissingToastCacheRights();
        }

        // Check if an update should be shown via the arguments
        if (ToastNotificationService.ShowNow?.IsNotNullOrEmpty() == true)
        {
            ShowUpdateInfo(ToastNotificationService.ShowNow);
            // ShowNow is cleared after use, so a later request does not reopen the same update on
            // its own.
            ToastNotificationService.ShowNow = null;
        }

        // Check if window should stay in the background
        if (!ToastNotificationService.ForceWindow)
        {
            // The window is hidden only when the setting is explicitly false. A null config or a
            // missing setting keeps it visible. The first-start view always keeps the window
            // visible, so the user can finish it.
            if (EvdaniaHubConfig?.OtherSettings.ShowWindowOnAppStart == false && ShowFirstStart == false)
            {
                ParentWindow.Hide();
            }
        }

        // Notify about new updates after the initial start-up has been completed
        ToastNotificationService.ToastNotificationTrigger.OnNext(0);

        // The trigger is fired last, so that toasts are raised only once the view models, services
        // and pipe server exist.
        Log.Logger.Debug("Startup complete");
    }

    /// <summary>
    ///     The main view model for the application
    /// </summary>
    public ApplicationViewModel ApplicationViewModel
    {
        get => _applicationViewModel;
        set => SetProperty(ref _applicationViewModel, value);
    }

    /// <summary>
    ///     The number of available updates
    /// </summary>
    public int AvailableUpdates
    {
        get => _availableUpdates;
        set => SetProperty(ref _availableUpdates, value);
    }

    public ContactViewModel ContactViewModel
    {
        get => _contactViewModel;
        set => SetProperty(ref _contactViewModel, value);
    }

    /// <summary>
    ///     The command which will close the application
    /// </summary>
    public ICommand ExitApplicationCommand { get; set; }

    /// <summary>
    ///     The dispatcher for the main window
    /// </summary>
    public Dispatcher MainDispatcher { get; set; }

    /// <summary>
    ///     The constructed FirstStartViewModel
    /// </summary>
    public FirstStartViewModel FirstStartViewModel
    {
        get => _firstStartViewModel;
        set => SetProperty(ref _firstStartViewModel, value);
    }

    /// <summary>
    ///     The image used as the taskbar icon
    /// </summary>
    public ImageSource IconImageSource
    {
        get => _iconImageSource;
        set => SetProperty(ref _iconImageSource, value);
    }

    /// <summary>
    ///     The subscription for the icon change event
    /// </summary>
    public IDisposable IconSubscription
    {
        get;
        set;
    }

    /// <summary>
    ///     The tool tip text of the taskbar icon
    /// </summary>
    public string IconToolTipText
    {
        get => _iconToolTipText;
        set => SetProperty(ref _iconToolTipText, value);
    }

    /// <summary>
    ///     Shows or hides the taskbar icon
    /// </summary>
    public System.Windows.Visibility IconVisibility
    {
        get => _iconVisibility;
        set => SetProperty(ref _iconVisibility, value);
    }

    /// <summary>
    ///     Indicates if a self update for Hub should be performed at next launch
    /// </summary>
    public bool IsSelfUpdateAvailable
    {
        get => _isSelfUpdateAvailable;
        set
        {
            // SelfUpdateBadge is set after SetProperty, so the badge follows the stored value.
            // Setting false clears the badge to null instead of an empty string.
            SetProperty(ref _isSelfUpdateAvailable, value);
            if (_isSelfUpdateAvailable)
            {
                SelfUpdateBadge = "!";
            }
            else
            {
                SelfUpdateBadge = null;
            }
        }
    }

    /// <summary>
    ///     The Evdania-Hub configuration
    /// </summary>
    public EvdaniaHubCfg EvdaniaHubConfig
    {
        get;
        private set;
    }

    /// <summary>
    ///     The command which will open the help
    /// </summary>
    public ICommand OpenHelpCommand => _openHelpCommand ??= new RelayCommand(OpenHelp);

    /// <summary>
    ///     The window this view model used for example to show it
    /// </summary>
    public MainView ParentWindow
    {
        get;
    }

    /// <summary>
    ///     The command which will start to search for all updates
    /// </summary>
    public ICommand SearchForUpdatesCommand =>
        _searchForUpdatesCommand ??= new RelayCommand(SearchForUpdates);

    /// <summary>
    ///     The selected index of the tab control
    /// </summary>
    public int SelectedIndex
    {
        get => _selectedIndex;
        set => SetProperty(ref _selectedIndex, value);
    }

    /// <summary>
    ///     The update badge for the hub itself
    /// </summary>
    public string SelfUpdateBadge
    {
        get => _selfUpdateBadge;
        set => SetProperty(ref _selfUpdateBadge, value);
    }

    /// <summary>
    ///     The view model for the settings
    /// </summary>
    public SettingsViewModel SettingsViewModel
    {
        get => _settingsViewModel;
        set => SetProperty(ref _settingsViewModel, value);
    }

    /// <summary>
    ///     The command which will open the application if hidden
    /// </summary>
    public ICommand ShowCommand
    {
        get;
        set;
    }

    /// <summary>
    ///     If the start view should be shown
    /// </summary>
    public bool ShowFirstStart
    {
        get => _showFirstStart;
        set => SetProperty(ref _showFirstStart, value);
    }

    /// <summary>
    ///     The command which will activate the application if it is visible
    /// </summary>
    public ICommand TaskBarActivateIfOpenCommand =>
        _taskBarActivateIfOpenCommand ??= new RelayCommand(TaskBarActivateIfOpen);

    /// <summary>
    ///     The command which will toggle the expert settings
    /// </summary>
    public ICommand ToggleExpertSettingsCommand =>
        _toggleExpertSettingsCommand ??= new RelayCommand(ToggleExpertSettings);

    /// <summary>
    ///     The view model for updating
    /// </summary>
    public UpdatesViewModel UpdatesViewModel
    {
        get => _updatesViewModel;
        set => SetProperty(ref _updatesViewModel, value);
    }

    /// <inheritdoc />
    public void Dispose()
    {
        _hubDataService.Dispose();
        IconSubscription?.Dispose();
    }

    /// <summary>
    ///     Processes a <see cref="HubSelfUpdateMessage" /> and sets the availability of the hub update
    /// </summary>
    /// <param name="message">The message that should be processed</param>
    public void Receive(HubSelfUpdateMessage message)
    {
        IsSelfUpdateAvailable = true;
    }

    /// <summary>
    ///     Processes a <see cref="OpenProxySettingsMessage" /> and changes the selected tab to the proxy settings
    /// </summary>
    /// <param name="message">The message that should be processed</param>
    public void Receive(OpenProxySettingsMessage message)
    {
        // Index 3 is the tab that holds the proxy settings. It must be changed if the tab order in
        // the view changes. ShowUpdateInfo uses the same index.
        SelectedIndex = 3;
    }

    /// <summary>
    ///     Processes a <see cref="ShowChangelogWindowMessage" /> and shows the changelog window for the given product
    /// </summary>
    /// <param name="message"></param>
    public void Receive(ShowChangelogWindowMessage message)
    {
        // The message can come from a non-UI thread, for example the pipe server, so the window
        // work is marshalled to the dispatcher. Invoke blocks until ShowUpdateInfo reaches its
        // first await.
        MainDispatcher.Invoke(() =>
        {
            ShowUpdateInfo(message.Value);
        });
        // Clearing again to not get this override as start state at the next start
        ToastNotificationService.ShowNow = null;
    }

    /// <summary>
    ///     Processes a <see cref="ShowHubWindowMessage" />
    /// </summary>
    /// <param name="message"></param>
    public void Receive(ShowHubWindowMessage message)
    {
        // Make sure only THIS main window is shown with the correct settings
        if (ParentWindow.Visibility != Visibility.Visible)
        {
            ParentWindow.Visibility = Visibility.Visible;
        }

        var stopWatch = Stopwatch.StartNew();

        // The loop polls for up to 2 seconds, 200 ms per round, so at most about 10 calls to Show.
        // Thread.Sleep blocks the calling thread, so the wait must not run where it starves the
        // window's own dispatcher. After the timeout, Activate is called even if the window is
        // still not loaded.
        while (!ParentWindow.IsLoaded && stopWatch.Elapsed < 2.Seconds())
        {
            ParentWindow.Show();
            Thread.Sleep(200);
        }

        stopWatch.Stop();

        Log.Logger.Debug("Waited {Milliseconds}ms for window to be loaded", stopWatch.ElapsedMilliseconds);
        ParentWindow.Activate();
    }

    /// <summary>
    ///     Processes a <see cref="TaskbarIconVisibilityMessage" />
    /// </summary>
    /// <param name="message"></param>
    public void Receive(TaskbarIconVisibilityMessage message)
    {
        IconVisibility = message.Value;
    }

    /// <summary>
    ///     Shows an update information window for the product with the given <see cref="showKey" />
    /// </summary>
    /// <param name="showKey">The key of the product as returned by <see cref="HubUtil.GetEvdaniaProductKey" /></param>
    internal async void ShowUpdateInfo(string showKey)
    {
        Log.Logger.Debug("Show update info for {Key}", showKey);
        Log.Logger.Verbose("StackTrace: {StackTrace}", Environment.StackTrace);

        // Make sure only THIS main window is shown with the correct settings
        if (ParentWindow.Visibility != Visibility.Visible)
        {
            ParentWindow.Visibility = Visibility.Visible;
        }

        Log.Logger.Verbose("Starting parent window stopwatch");
        var stopWatch = Stopwatch.StartNew();
        // This is the same bounded wait as in Receive(ShowHubWindowMessage). It runs before the
        // first await, so it blocks the caller, and a dispatcher Invoke returns only after it.
        while (!ParentWindow.IsLoaded && stopWatch.Elapsed < 2.Seconds())
        {
            Log.Logger.Verbose("Speeding up window load by calling show again");
            ParentWindow.Show();
            Thread.Sleep(200);
        }

        stopWatch.Stop();
        Log.Logger.Debug("Waited {Milliseconds}ms for window to be loaded", stopWatch.ElapsedMilliseconds);

        // This waits up to 2 seconds for the update check, off the UI thread. The returned bool is
        // ignored, so after a timeout the lookup below simply runs against whatever data is
        // present.
        await Task.Run(() =>
        {
            return _hubDataService.UpdateCheckCompletedEvent.Wait(2.Seconds());
        });

        // A null result covers both an unknown key and a check that has not finished in time. In
        // both cases the user sees the not-found dialog.
        var updateInfo = _hubDataService.GetUpdateInfo(showKey);

        if (updateInfo is null)
        {
            Log.Logger.Warning("Could not find update-info to show {Key}", showKey);

            var buttons = new TaskDialogButtonCollection { TaskDialogButton.OK };
            // The custom button is found again by comparing its text, because
            // TaskDialogButtonCollection.Add returns a new button rather than one of the built-in
            // ones.
            buttons.Add(Resources.MainViewModel_ShowUpdateInfo_Button_OpenSettings, true, true);

            var notFoundResult = HubDialogHelper.ShowTaskDialog(Resources.MainViewModel_ShowUpdateInfo_Caption_UpdateInformation,
                                                                Resources.MainViewModel_ShowUpdateInfo_Heading_UpdateInformationNotFound,
                                                                string.Format(Resources.MainViewModel_ShowUpdateInfo_Desc_UpdateInformationNotFound,
                                                                              showKey.Split("_").First()),
                                                                TaskDialogIcon.Information,
                                                                buttons,
                                                                ParentWindow);

            if (notFoundResult.Text?.Equals(Resources.MainViewModel_ShowUpdateInfo_Button_OpenSettings,
                                            StringComparison.InvariantCultureIgnoreCase) ?? false)
            {
                SelectedIndex = 3;
            }

            return;
        }

        try
        {
            // Failures of the overlay are only logged, so a broken overlay never prevents the
            // update dialog from opening.
            await ParentWindow.ShowOverlayAsync();
        }
        catch (Exception e)
        {
            Log.Logger.Warning(e, "Overlay for main window could not be shown");
        }

        var win = new ProductUpdateView
        {
            Owner = ParentWindow
        };
        var vModel = new ProductUpdateViewModel
        {
            UpdateInfo = updateInfo.UpdateInfoDto,
            Icon = updateInfo.Icon,
            DownloadAndInstallCommand = new RelayCommand(() =>
            {
                // Each action closes the dialog before it starts, so ShowDialog returns and the
                // overlay is removed while the install runs.
                win.Close();
                updateInfo.DownloadAndInstall();
            }),
            LaterCommand = new RelayCommand(() =>
            {
                win.Close();
            }),
            OpenHomepageCommand = new RelayCommand(() =>
            {
                // Without a DTO there is no URL, so the homepage command does nothing.
                if (updateInfo.UpdateInfoDto is not null)
                {
                    Process.Start(new ProcessStartInfo(updateInfo.UpdateInfoDto.NewsUrl)
                                  { UseShellExecute = true });
                }
            })
        };

        // Check if any service updates should be shown
        var serviceUpdate = _hubDataService.GetAvailableFeatureUpdate(updateInfo);

        if (serviceUpdate is { UpdateInfoDto: not null })
        {
            vModel.IsServiceUpdateAvailable = true;
            vModel.ServiceUpdateVersion =
                $"{serviceUpdate.UpdateInfoDto.NewestAvailableVersion.Major}.{serviceUpdate.UpdateInfoDto.NewestAvailableVersion.Minor}.{serviceUpdate.UpdateInfoDto.NewestAvailableVersion.Revision}";
            vModel.ServiceUpdateNewsUrl = serviceUpdate.UpdateInfoDto.NewsUrl;
            vModel.ServiceUpdateDownloadAndInstallMethod = () =>
                                                           {
                                                               win.Close();
                                                               serviceUpdate.DownloadAndInstall();
                                                           };
        }


        win.DataContext = vModel;
        // Topmost keeps the dialog above other windows when it is opened from a toast while the
        // hub is in the background.
        win.Topmost = true;
        // ShowDialog blocks here until the dialog is closed, so hiding the overlay waits for the
        // user.
        win.ShowDialog();

        try
        {
            await ParentWindow.HideOverlayAsync();
        }
        catch (Exception e)
        {
            Log.Logger.Warning(e, "Overlay for main window could not be hidden");
        }
    }

    /// <summary>
    ///     Exit the application and remove the taskbar icon
    /// </summary>
    internal void ExitApplication()
    {
        Log.Logger.Information("Exiting evdania-Hub via the '{ExitApplicationCommandName}'", nameof(ExitApplicationCommand));

        // The pipe server is disposed before the window closes, so other instances stop reaching
        // this process while it shuts down.
        _namedPipeServer.Dispose();
        IconVisibility = Visibility.Hidden;
        ParentWindow.Close();
        // We need to explicitly exit to close lingering threads needed for named pipe communication
        Environment.Exit(0);
    }

    /// <summary>
    ///     Ask the user to elevate permission via UAC for the hub executable in order to create the toast cache directory if
    ///     necessary
    /// </summary>
    private void HandleMissingToastCacheRights()
    {
        var result = HubDialogHelper.ShowTaskDialog(Resources.MainViewModel_HandleMissingToastCacheRights_Caption,
                                                    Resources.MainViewModel_HandleMissingToastCacheRights_Header,
                                                    Resources.MainViewModel_HandleMissingToastCacheRights_Message,
                                                    TaskDialogIcon.Information,
                                                    [TaskDialogButton.Continue, TaskDialogButton.Cancel],
                                                    ParentWindow);

        if (result == TaskDialogButton.Continue)
        {
            if (CliHelper.IsAdministrator())
            {
                DirectoryHelper.SetDirectoryAccessRights(ToastNotificationService.CacheDir);
            }
            else
            {
                // The executing assembly may be a .dll, so its path is mapped to the .exe next to
                // it. That is the file that can be started with the "runas" verb.
                var entryAssemblyLocation = Path.ChangeExtension(Assembly.GetExecutingAssembly().Location, ".exe");

                // "runas" with UseShellExecute triggers the UAC prompt. If the user declines,
                // Process.Start throws rather than returning. That exception is logged and the
                // process is treated as not started.
                Process? process;
                try
                {
                    process = Process.Start(new ProcessStartInfo
                                            {
                                                FileName = entryAssemblyLocation,
                                                Arguments = "cache-rights --set true",
                                                Verb = "runas",
                                                UseShellExecute = true
                                            });
                }
                catch (System.ComponentModel.Win32Exception e)
                {
                    Log.Logger.Warning(e, "Elevated process for cache rights could not be started");
                    process = null;
                }

                // Waiting blocks the UI thread until the elevated child process exits.
                process?.WaitForExit();

                // If Process.Start returned null, ExitCode evaluates to null, which is not 0, so
                // the failure dialog is shown in that case as well.
                if (process?.ExitCode != 0)
                {
                    HubDialogHelper.ShowTaskDialog(Resources.MainViewModel_HandleMissingToastCacheRights_Failure_Caption,
                                                   Resources.MainViewModel_HandleMissingToastCacheRights_Failure_Heading,
                                                   string.Format(Resources.MainViewModel_HandleMissingToastCacheRights_Failure_Message,
                                                                 ToastNotificationService.CacheDir),
                                                   TaskDialogIcon.Error,
                                                   [TaskDialogButton.OK],
                                                   ParentWindow);
                }
            }
        }
    }

    /// <summary>
    ///     The command which will open the evdania privacy link
    /// </summary>
    [ICommand]
    private void PrivacyLink()
    {
        try
        {
            Process.Start(new ProcessStartInfo("https://vendor.example/de/datenschutzerklaerung/")
                          { UseShellExecute = true });
        }
        catch (Exception e)
        {
            Log.Logger.Error(e, "Could not open privacy link");
        }
    }

    /// <summary>
    ///     Initializes a taskbar icon based on the settings state
    /// </summary>
    private void InitializeUpdateIconAnimation()
    {
        SynchronizationContext? syncContext = SynchronizationContext.Current;
        // The timer's ticks must be marshalled back to the UI context. Without one, the property
        // changes would run on pool threads, so startup fails fast instead.
        ArgumentNullException.ThrowIfNull(syncContext);

        BitmapImage noUpdateImage = new BitmapImage(new Uri("pack://application:,,,/evdania.Hub.UI;component/Resources/Hub-Icon-Weiss.ico"));
        BitmapImage updateImage = new BitmapImage(new Uri("pack://application:,,,/evdania.Hub.UI;component/Resources/Hub-Icon-Weiss-Update.ico"));

        // The icon is polled every 2 seconds instead of reacting to changes. A new count therefore
        // shows after at most about 2 seconds. The subscription is disposed in Dispose.
        IconSubscription = Observable.Interval(2.Seconds())
                                     .ObserveOn(syncContext)
                                     .Do(_ =>
                                         {
                                             if (AvailableUpdates > 0)
                                             {
                                                 IconImageSource = updateImage;
                                                 IconToolTipText =
                                                     string.Format(Resources.TaskBarIcon_ToolTip_UpdatesAvailable,
                                                                   AvailableUpdates,
                                                                   AvailableUpdates > 1 ? "s" : "");
                                             }
                                             else
                                             {
                                                 IconImageSource = noUpdateImage;
                                                 IconToolTipText = Resources.TaskBarIcon_ToolTip_NoUpdates;
                                             }
                                         })
                                     .Subscribe();
    }

    /// <summary>
    ///     Loads the settings from disk or creates them new if missing or broken
    /// </summary>
    private void LoadSettings()
    {
        try
        {
            if (File.Exists(_settingsFilePath))
            {
                EvdaniaHubConfig = EvdaniaHubCfg.LoadFromFile(_settingsFilePath);
                // The culture is set before any view model is created, so their resource lookups
                // use the configured language. An invalid code throws into the catch, and the
                // loaded config is kept.
                System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo(EvdaniaHubConfig.OtherSettings.LanguageCode);
                System.Globalization.CultureInfo.CurrentUICulture =
                    System.Globalization.CultureInfo.CurrentCulture;
            }
            else
            {
                EvdaniaHubConfig = new EvdaniaHubCfg();
                // The defaults are saved at once, so the first-start view appears only once, even
                // if the app exits early.
                EvdaniaHubConfig.SaveToFile(_settingsFilePath); // Creating defaults
                ShowFirstStart = true;
                SelectedIndex = 1;
                FirstStartViewModel = new FirstStartViewModel(new SettingsViewModel(ParentWindow, EvdaniaHubConfig))
                                      {
                                          CloseStartViewCommand = new RelayCommand(() =>
                                                                                   {
                                                                                       ShowFirstStart = false;

                                                                                       // After closing the first-start view, tab 1 is
                                                                                       // selected again only when there are no updates.
                                                                                       // Otherwise the current tab stays selected.
                                                                                       if (AvailableUpdates == 0)
                                                                                       {
                                                                                           SelectedIndex = 1;
                                                                                       }
                                                                                   })
                                      };
            }
        }
        catch (Exception e)
        {
            Log.Logger.Error(e, "Could not load settings");

            // ??= keeps a config that was already loaded when only the culture step failed.
            EvdaniaHubConfig ??= new EvdaniaHubCfg(); // Create defaults if not already done
        }
    }

    /// <summary>
    ///     Wires up the subscriptions for the update badge
    /// </summary>
    private void InitializeUpdateBadge()
    {
        _hubDataService.AvailablePatches.CollectionChanged += UpdateCollectionChanged;
        _hubDataService.AvailableFeatureUpdates.CollectionChanged += UpdateCollectionChanged;
    }

    /// <summary>
    ///     Updates the update badge with the number of updates
    /// </summary>
    private void UpdateCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // The count is recomputed from both collections on any change, so adds, removes and resets
        // all stay correct without reading the event args.
        AvailableUpdates = _hubDataService.AvailablePatches.Count + _hubDataService.AvailableFeatureUpdates.Count;
    }

    /// <summary>
    ///     Initializes the commands for the various view model functions
    /// </summary>
    private void InitializeCommands()
    {
        ShowCommand = new RelayCommand(() =>
                                       {
                                           ShowMainWindow();
                                       });

        ExitApplicationCommand = new RelayCommand(() =>
                                                  {
                                                      ExitApplication();
                                                  });
    }

    /// <summary>
    ///     Constructs all child view models for data contexts
    /// </summary>
    private void InitializeViewModels()
    {
        SettingsViewModel = new SettingsViewModel(ParentWindow, EvdaniaHubConfig);
        UpdatesViewModel = new UpdatesViewModel(_hubDataService);
        ContactViewModel = new ContactViewModel();
        ApplicationViewModel = new ApplicationViewModel(_hubDataService);
    }

    /// <summary>
    ///     Shows the main window
    /// </summary>
    private void ShowMainWindow()
    {
        Log.Logger.Debug("Showing MainView via the '{ShowCommandName}'", nameof(ShowCommand));

        if (ParentWindow.Visibility == Visibility.Visible)
        {
            ParentWindow.Activate();
            // BringIntoView is called only when the window is already visible. A hidden window
            // just gets made visible and activated.
            ParentWindow.BringIntoView();
        }
        else
        {
            ParentWindow.Visibility = Visibility.Visible;
            ParentWindow.Activate();
        }
    }

    /// <summary>
    ///     The command which will search for all updates of the hub update service (triggering running detection methods)
    /// </summary>
    private void SearchForUpdates()
    {
        // -1 is the value this trigger gets for a manual search; 0 is used for the toast trigger
        // on startup.
        _hubDataService.UpdateSearchTrigger.OnNext(-1);
    }

    /// <summary>
    ///     The command which will activate the main window if it is visible
    /// </summary>
    private void TaskBarActivateIfOpen()
    {
        if (ParentWindow.Visibility == Visibility.Visible)
        {
            ParentWindow.Activate();
        }
    }

    /// <summary>
    ///     The command which will open the help
    /// </summary>
    private void OpenHelp()
    {
        try
        {
            // A null config leaves the language code empty, so the link is still built and opened.
            Process.Start(new ProcessStartInfo("https://vendor.example/help.php?app=hub" + EvdaniaHubConfig?.OtherSettings.LanguageCode + "&hid=start")
                          { UseShellExecute = true });
        }
        catch (Exception e)
        {
            Log.Logger.Error(e, "Could not open help");
        }
    }

    /// <summary>
    ///     The command which will toggle the expert settings
    /// </summary>
    private void ToggleExpertSettings()
    {
        if (SettingsViewModel is not null)
        {
            SettingsViewModel.ShowExpertSettings = !SettingsViewModel.ShowExpertSettings;
        }
    }

    /// <summary>
    /// This answers detection requests, for example from other instances through the pipe. It
    /// forces a run regardless of schedule.
    /// </summary>
    public void Receive(RunProductDetectionMessage message)
    {
        _hubDataService.ForceDetection();
    }

    public void Receive(WindowsShutdownMessage message)
    {
        Log.Logger.Information("Hub is shutting down");
        // Ensure all log entries have been written
        Log.CloseAndFlush();

        IconVisibility = Visibility.Hidden;
        ParentWindow.Close();
        // We need to explicitly exit to close lingering threads needed for named pipe communication
        Environment.Exit(0);
    }
}
