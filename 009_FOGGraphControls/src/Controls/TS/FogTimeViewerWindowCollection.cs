namespace FOG.GraphControls.Controls.TS
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;

    using ESRI.ArcGIS.Framework;

    using FOG.Common;
    using FOG.Common.Properties;
    using FOG.GraphControls.Settings;
    using FOG.Interfaces;
    using FOG.Interfaces.Settings;

    using Fog.Application;

    using Evdania.Logger;

    /// <summary>
    /// TimeSeries viewers list.
    /// </summary>
    public class FogTimeViewerWindowCollection : FogWindowCollection, IFogControlled, IFogProjectChangeListener, IFOGTimeSeriesViewerWindowCollection
    {
        /// <summary>
        /// Name of task settings. May be changed and translated if necessary.
        /// </summary>
        private const string NAME_TASK_SETTINGS = "fogTS";

        /// <summary>
        /// The maximum amount of windows can be created.
        /// </summary>
        private const int MAX_WINDOW_SUPPORTED = 1000;

        /// <summary>
        /// ArcMap application object.
        /// </summary>
        private IApplication m_application;

        /// <summary>
        /// FOG extension object.
        /// </summary>
        private IBelnoTra m_belnoTra;

        /// <summary>
        /// Current FOG project.
        /// </summary>
        private IFogProject m_project;

        /// <summary>
        /// Current tools settings.
        /// </summary>
        private ITSEditorFormSetting m_settings;

        /// <summary>
        /// FOG user manager.
        /// </summary>
        private IFogUser m_user;

        /// <summary>
        /// Window name template for new windows.
        /// </summary>
        private string m_newWindowNameTemplate = Resources.CAPTION_TIME_SERIES_TEMPLATE;

        /// <summary>
        /// Indicates whether new window name should not be created based on the existing ones,
        /// but only exactly specified window name should be used when <see cref="CreateNewWindow"/>
        /// is called.
        /// </summary>
        private bool m_isNameTemplateImmutable;

        /// <summary>
        /// Initializes a new instance of the <see cref="FogTimeViewerWindowCollection"/> class.
        /// </summary>
        /// <param name="application">Current ArcMap root application</param>
        public FogTimeViewerWindowCollection(IApplication application)
        {
            // Setting Application also resolves the extension, registers this object with the
            // button manager, reads the current project and resets settings to defaults, so
            // construction has all those side effects.
            Application = application;
        }

        /// <summary>
        /// Current FOG project is changed.
        /// </summary>
        public void CurrentProjectChanged()
        {
            // Dispose runs first so handlers attached to the old project's windows are detached
            // before the project reference is replaced.
            Dispose();
            // Clearing the user makes InitializeNewCollection read the current user again when the
            // next first window is created.
            m_user = null;
            m_project = m_belnoTra.ProjectRepository.CurrentProject;
        }

        /// <summary>
        /// Changes enable state
        /// </summary>
        /// <param name="enabled">Indicates wether the object should be enabled</param>
        public void ChangeEnableState(bool enabled)
        { }

        /// <summary>
        /// Gets or sets the instance of ArcMap current application.
        /// </summary>
        public IApplication Application
        {
            get
            {
                return m_application;
            }

            set
            {
                m_application = value;
                // A new application factory object is created on every assignment, so repeated
                // assignment also registers this object with the button manager again.
                var fogApplication = new FogApplicationFactory().CreateApplication();
                m_belnoTra = fogApplication.ExtensionEnvironment.GetExtension(m_application);
                m_belnoTra.ButtonManager.AddControl(this);
                m_project = m_belnoTra.ProjectRepository.CurrentProject;
                // Settings are reset to defaults here and are not read back from any stored values
                // in this class.
                m_settings = new TSEditorFormSetting(NAME_TASK_SETTINGS);
                ((IBaseSetting)m_settings).DiscardAllValuesToDefaults();
            }
        }

        /// <summary>
        /// Sets a new window name template when <see cref="CreateNewWindow"/> called.
        /// </summary>
        /// <param name="nameTemplate">Template string including characters like {0}, {1}, etc. that
        /// would be replaced with exactly one parameter, e.g. window unique number.
        /// </param>
        /// <param name="isTemplateImmutable">If <c>true</c>, the template is used for the first
        /// window that is crated after calling this method exactly, without any changes. If
        /// <c>false</c>, the template is used as a template (only for Dialog windows), which checks
        /// for free names with unique Id character set and uses the first free name.
        /// </param>
        public void SetNewWindowNamesTemplate(string nameTemplate, bool isTemplateImmutable)
        {
            m_newWindowNameTemplate = nameTemplate;
            m_isNameTemplateImmutable = isTemplateImmutable;
        }

        /// <summary>
        /// Disposes the object.
        /// </summary>
        public override void Dispose()
        {
            // Handlers are detached from each window one at a time; a failure on one window is
            // swallowed so the rest are still processed and base.Dispose always runs.
            foreach (IFOGTimeViewerWindow window in AvailableWindows)
            {
                try
                {
                    window.ViewerControl.OnTimeMomentModified -= ViewerControl_OnTimeMomentModified;
                    ((IFogWindow)window).WindowClosing -= Window_WindowClosing;
                }
                catch
                {
                    // just ignore.
                }
            }

            try
            {
                m_project.Structure.Simulation.ResultManager.SimulationTimer.CurrentTimeStepChanged -= ResultManager_CurrentTimeStepChanged;
                m_project.Structure.Simulation.ResultManager.CurrentResultManagerObjectChanged -= ResultManager_CurrentResultManagerObjectChanged;
            }
            catch
            {
                // just ignore.
            }

            base.Dispose();
        }

        /// <summary>
        /// Creates a new window
        /// </summary>
        /// <returns>A new window</returns>
        public override IFogWindow CreateNewWindow()
        {
            // Without a project no viewer control can be supplied, so callers must handle a null
            // result.
            if (m_project == null)
            {
                return null;
            }

            // Only the first window of a collection subscribes to the simulation timer and result
            // manager events; later windows rely on that subscription.
            if (IsEmpty)
            {
                // The main window must be created as a docable one,
                // others will be dialogs.
                InitializeNewCollection();
            }

            IFogWindow newWindow;
            // IsEmpty is tested again after initialization: the collection is still empty when the
            // first window is made, so the first window is the dockable one and every later window
            // is a dialog.
            if (!IsEmpty)
            {
                newWindow = new TSViewerWindowDialog();
            }
            else
            {
                // If the dockable window lookup fails, the wrapper receives null.
                newWindow = new TSViewerDockableWindowWrapper(TimeSeriesViewerDockableWindow);
            }

            // The window joins the collection before the control check below, so if that check
            // throws, the window stays in the collection without handlers.
            AvailableWindows.Add(newWindow);
            var timeSeriesViewerControl = m_project.GuiConfiguration.TimeSeriesViewerControl;
            if (timeSeriesViewerControl == null)
            {
                throw new Exception("Project doesn't support viewer controls");
            }

            // The same control instance from the project's GUI configuration is handed to every
            // window, so settings here apply to whichever window was created last.
            timeSeriesViewerControl.Project = m_project;
            timeSeriesViewerControl.ParentWindow = (IFOGTimeViewerWindow)newWindow;
            timeSeriesViewerControl.Settings = m_settings.TSEditor;
            ((IFOGTimeViewerWindow)newWindow).ViewerControl = timeSeriesViewerControl;
            ((IFOGTimeViewerWindow)newWindow).ViewerControl.OnTimeMomentModified += ViewerControl_OnTimeMomentModified;

            // Subscribing to WindowClosing lets a user-closed window be unhooked and removed from
            // the collection.
            newWindow.WindowClosing += Window_WindowClosing;

            // new window caption will be {Resources.CAPTION_TIME_SERIES_TEMPLATE}-{number}
            newWindow.WindowCaption = m_isNameTemplateImmutable ? m_newWindowNameTemplate : FindFreeWindowCaption();

            // just refresh current time step
            if (m_project.Structure != null && m_project.Structure.Simulation != null && m_project.Structure.Simulation.ResultManager.SimulationResultExists)
            {
                ((IFOGTimeViewerWindow)newWindow).ViewerControl.CurrentTimeStep = m_project.Structure.Simulation.ResultManager.SimulationTimer.CurrentTimeStepAsSeconds;
            }

            return newWindow;
        }

        /// <summary>
        /// Finds the first number of the new TimeSeries viewer that is free to use as a window caption.
        /// </summary>
        /// <returns>Free window caption.</returns>
        private string FindFreeWindowCaption()
        {
            // Numbering starts at 1 and takes the lowest free number; for example, with captions
            // numbered 1 and 3 in use, the next is 2. If all numbers from 1 to 999 are taken,
            // number 1 is reused and captions may repeat.
            for (int i = 1; i < MAX_WINDOW_SUPPORTED; i++)
            {
                // The template must hold exactly one placeholder; extra placeholders make
                // string.Format throw.
                var suggestedCaption = string.Format(m_newWindowNameTemplate, i.ToString(CultureInfo.InvariantCulture));
                if (AvailableWindows.All(w => w.WindowCaption != suggestedCaption))
                {
                    return suggestedCaption;
                }
            }

            // This is reached only when 999 numbers are in use.
            return string.Format(m_newWindowNameTemplate, 1.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The window trying to close.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void Window_WindowClosing(object sender, CancelEventArgs e)
        {
            // Windows that do not implement IFOGTimeViewerWindow are not removed here.
            if (sender is IFOGTimeViewerWindow)
            {
                OnWindowRemoving(sender as IFOGTimeViewerWindow);
            }
        }

        /// <summary>
        /// Handles event of changing current time step in the project result manager.
        /// </summary>
        /// <param name="currentTimeStep">Current time step</param>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long", Justification = "Standard argument.")]
        private void ResultManager_CurrentTimeStepChanged(long currentTimeStep)
        {
            // Any failure, such as a missing simulation or a window without a control, stops the
            // update for the remaining windows without reporting an error.
            try
            {
                // The argument is ignored; the time is always read again from the simulation timer
                // in seconds.
                foreach (IFogWindow window in AvailableWindows)
                {
                    ((IFOGTimeViewerWindow)window).ViewerControl.CurrentTimeStep = m_project.Structure.Simulation.ResultManager.SimulationTimer.CurrentTimeStepAsSeconds;
                }
            }
            catch
            {
                // just ignore
            }
        }

        /// <summary>
        /// Handles event of loading result sets in the project result manager.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Arguments of the event. </param>
        private void ResultManager_CurrentResultManagerObjectChanged(object sender, EventArgs e)
        {
            // TimeS viewer have only 1 result manager.
            // So results are overwritten.

            // Closes all windows except first.
            for (int i = AvailableWindows.Count, j = 1; j < i; j++)
            {
                // Index 1 is removed each time because removal shifts the later windows down; the
                // count is read once, so count minus one windows are closed and only the main
                // window remains.
                RemoveWindow((IFOGTimeViewerWindow)AvailableWindows[1]);
            }

            ((IFOGTimeViewerWindow)MainWindow).ViewerControl.Reset();

            // Reinitializes data on widget.
            if (m_project.Structure.Simulation.ResultManager.SimulationResultExists)
            {
                // The zero argument is ignored; this only pushes the current timer value to all
                // windows.
                ResultManager_CurrentTimeStepChanged(0);
            }
        }

        /// <summary>
        /// Time step was changed by tool from user interface.
        /// </summary>
        /// <param name="newTimeMoment">Time moment to be set.</param>
        private void ViewerControl_OnTimeMomentModified(long newTimeMoment)
        {
            // Changes made in the viewer are dropped when no simulation result exists.
            if (m_project.Structure.Simulation.ResultManager.SimulationResultExists)
            {
                // The event comes from UI, so that we need to change time in simulation object as well.
                m_project.Structure.Simulation.ResultManager.SimulationTimer.CurrentTimeStepAsSeconds = newTimeMoment;
                // The timer event normally also refreshes the windows; this call refreshes them
                // directly, in case that event is not raised for this change.
                ResultManager_CurrentTimeStepChanged(m_project.Structure.Simulation.ResultManager.SimulationTimer.CurrentTimeStep);
            }
        }

        /// <summary>
        /// Removes specified window from collection.
        /// </summary>
        /// <param name="window">Window to be removed.</param>
        private void RemoveWindow(IFOGTimeViewerWindow window)
        {
            // Unsubscribing before CloseWindow means the WindowClosing handler does not run a
            // second removal for the same window.
            OnWindowRemoving(window);
            ((IFogWindow)window).CloseWindow();
        }

        /// <summary>
        /// Called while need to remove window, or one have been removed. 
        /// Unsubscribes event handlers.
        /// </summary>
        /// <param name="window">Window going to be removed.</param>
        private void OnWindowRemoving(IFOGTimeViewerWindow window)
        {
            ((IFogWindow)window).WindowClosing -= Window_WindowClosing;
            // The control is shared between windows, so this can also detach the handler that
            // other windows registered.
            window.ViewerControl.OnTimeMomentModified -= ViewerControl_OnTimeMomentModified;
            AvailableWindows.Remove((IFogWindow)window);

            // The cast to object forces a reference comparison between the two interface types.
            if ((object)CurrentWindow == window)
            {
                CurrentWindow = null;
            }

            ((IFogWindow)window).DisposeWindow();
        }

        /// <summary>
        /// Called if window collection is empty.
        /// Must subscribe to all events through window has to react,
        /// so that this window we'll be able to catch all concernational events.
        /// </summary>
        private void InitializeNewCollection()
        {
            // Gets extension object and subscribe to events of the first window.
            m_user = m_belnoTra.ConfigurationManager.CurrentUser;
            // User settings are loaded before the event subscriptions; a load failure is logged
            // and does not stop them.
            LoadUserSettings();
            try
            {
                // Failures here, for example when the project has no structure or simulation, are
                // swallowed, and the windows then do not follow the simulation time.
                m_project.Structure.Simulation.ResultManager.SimulationTimer.CurrentTimeStepChanged -= ResultManager_CurrentTimeStepChanged;
                m_project.Structure.Simulation.ResultManager.CurrentResultManagerObjectChanged -= ResultManager_CurrentResultManagerObjectChanged;
                m_project.Structure.Simulation.ResultManager.SimulationTimer.CurrentTimeStepChanged += ResultManager_CurrentTimeStepChanged;
                m_project.Structure.Simulation.ResultManager.CurrentResultManagerObjectChanged += ResultManager_CurrentResultManagerObjectChanged;
            }
            catch
            {
                // just ignore
            }
        }

        /// <summary>
        /// Loads user settings from configuration file.
        /// </summary>
        private void LoadUserSettings()
        {
            try
            {
                if (m_user != null)
                {
                    m_user.LoadSettings();
                }
            }
            catch (Exception e)
            {
                // Only the exception text is logged; the user remains set.
                Logger.Log.Error(e.ToString());
            }
        }

        /// <summary>
        /// Gets the time-series dockable window.
        /// </summary>
        private IDockableWindow TimeSeriesViewerDockableWindow
        {
            get
            {
                if (m_project == null)
                {
                    return null;
                }

                try
                {
                    // The lookup uses the application from the project configuration, not the
                    // m_application field.
                    return ((IDockableWindows)m_belnoTra.FogApplication.ExtensionEnvironment).GetDockableWindow<IFogTimeSeriesViewer>(m_project.ConfigurationManager.Application);
                }
                catch (Exception)
                {
                    // fail silently.
                }

                return null;
            }
        }
    }
}
