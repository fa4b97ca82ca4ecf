/*
 * Keeps a longitudinal profile in a dockable window in step with the project, the map, the editor
 * and simulation results. Initialize must run first: it hooks project changes, creates the
 * application context and the print-layout manager, and loads the current project and user.
 * OnNewProfileWindowImplementation then binds the window's dialog and subscribes to dialog,
 * simulation, object-change and editor events. Datasets come from a longitudinal section or the
 * map selection through one ProfileConverter, and ground levels come from the project's raster
 * layer. Every load or reload raises DatasetReplaced or DatasetModified, and after each such event
 * a layout refresh runs only if RequestRefresh asked for one.
 */
namespace FOG.GraphControls
{
    using System;
    using System.Collections.Generic;
    using ESRI.ArcGIS.ArcMapUI;
    using ESRI.ArcGIS.Carto;
    using Common;
    using Common.Geometry;
    using ESRI.ArcGIS.Framework;
    using GraphControls.Management;
    using GraphControls.Management.ProfileAdapting;
    using GraphControls.Settings;
    using FOG.Interfaces;
    using FOG.Interfaces.Settings;
    using ESRI.ArcGIS.Geometry;

    /// <summary>
    /// Class for managing the longitudinal profile, which is basically a dockableWindow.
    /// </summary>
    public sealed class ProfileManager : IFogProfileManager, IFOGGraphProvider, IProfileMirrorSource, IFogProfileManagerImpl
    {
        // Fields

        private IBelnoTra m_belnoTra;
        /// <summary>
        /// Replaced by UpdateProjectDependentObjects and OnNewProfileWindowImplementation; handlers
        /// such as OnAccept, EditPipe and EditManhole read it directly, so they assume a project is
        /// loaded.
        /// </summary>
        private IFogProject m_currentProject;
        private ApplicationContext m_appContext;
        /// <summary>
        /// Set only while a project is current, so CloseProfileWindow saves settings only when a
        /// project is open.
        /// </summary>
        private IFogUser m_user;

        /// <summary>
        /// Foreground dataset from the last load or reload; ZoomMapToCurrentLongitudinalSection
        /// reads it.
        /// </summary>
        private ILongitudinalProfileDataset m_profileDataset;
        /// <summary>
        /// Optional background dataset; null for map selections and for sections without a
        /// background section ID.
        /// </summary>
        private ILongitudinalProfileDataset m_profileBackDataset;
        private readonly ProfileConverter m_profileConverter;
        /// <summary>
        /// Raised by SubscribeToProfileImportantEvents and cleared by
        /// UnsubscribeFromProfileImportantEvents, so a second subscribe call with no unsubscribe in
        /// between adds no handlers.
        /// </summary>
        private bool m_areLPEventsInitialized;

        private ProfilePrintLayoutManager m_profilePrintLayoutManager;

        /// <summary>
        /// These three hold the exact delegate instances added to the editor events, so the same
        /// instances can be removed; null means not subscribed.
        /// </summary>
        private IFOGEditorEvents_OnUndoEventHandler m_undoEventHandler;
        private IFOGEditorEvents_OnRedoEventHandler m_redoEventHandler;
        private IFOGEditorEvents_OnStopEditingEventHandler m_stopEditingEventHandler;
        /// <summary>
        /// Set by RequestRefresh and consumed by RefreshIfNecessary, so each request causes one
        /// layout refresh at the next dataset or extent event.
        /// </summary>
        private bool m_elementRequestedRefresh;

        private IDockableWindow m_dockableWindow;

        public ProfileManager()
        {
            // The one converter is reused for every load; InitProfileConverter points it at the
            // current project before each one.
            m_profileConverter = new ProfileConverter();
        }

        // Private properties
        private LongitudalProfileDialog LongitudinalProfileDialogImpl { get; set; }

        /// <summary>
        /// Looked up lazily on first access through the extension environment, which needs
        /// m_belnoTra and m_appContext from Initialize; if the lookup yields null it is tried again
        /// on the next access.
        /// </summary>
        private IDockableWindow DockableWindow
        {
            get
            {
                if (m_dockableWindow == null)
                {
                    m_dockableWindow = ((IDockableWindows)m_belnoTra.FogApplication.ExtensionEnvironment).GetDockableWindow<ILongitudinalProfileDataset>(m_appContext.Application);
                }

                return m_dockableWindow;
            }
        }

        // Interface implementation.

        public void Initialize(IBelnoTra belnoTra)
        {
            // Initialize runs once: after a non-null instance is stored, later calls return at
            // once. A null argument stores nothing, so a later call can still initialize.
            if (m_belnoTra != null)
            {
                return;
            }

            m_belnoTra = belnoTra;
            if (m_belnoTra != null)
            {
                // The project-change handler is hooked before the first project read, so later
                // switches go through OnCurrentProjectChanged.
                m_belnoTra.ProjectRepository.OnCurrentProjectChanged += OnCurrentProjectChanged;

                m_appContext = new ApplicationContext(m_belnoTra.Application);
                UpdateProjectDependentObjects();

                // Created last and given this manager; the three layout methods below forward to
                // it, so they need a prior Initialize with a non-null argument.
                m_profilePrintLayoutManager = new ProfilePrintLayoutManager(m_belnoTra, this);
            }
            else
            {
                m_user = null;
            }
        }

        /// <summary>
        /// Called when the window supplies a dialog implementation.
        /// </summary>
        public void OnNewProfileWindowImplementation(IFogDockableWindowImpl implementation)
        {
            // Handlers are on the old dialog instance, so they must be removed before the field is
            // replaced.
            if (LongitudinalProfileDialogImpl != null)
            {
                UnsubscribeFromProfileImportantEvents();
            }

            m_currentProject = m_belnoTra.ProjectRepository.CurrentProject;
            // Without a current project no dialog is bound; the subscribe call then adds nothing
            // and only sets the flag.
            LongitudinalProfileDialogImpl = m_currentProject != null ? (LongitudalProfileDialog)implementation.WindowUserData : null;

            SubscribeToProfileImportantEvents();
        }

        // Private methods for project updating.

        private void UpdateProjectDependentObjects()
        {
            m_currentProject = m_belnoTra.ProjectRepository.CurrentProject;
            // Static setting shared by all settings objects: the project type, or Unknown when no
            // project is open.
            BaseSetting.CurrentEngine =
                m_currentProject != null ? m_currentProject.ProjectType : ProjectTypes.Unknown;

            if (m_currentProject != null)
            {
                m_user = m_belnoTra.ConfigurationManager.CurrentUser;
            }
            else
            {
                m_user = null;
            }
        }

        // Profile manager methods.

        public void MirrorProfileToLayoutElement()
        {
            m_profilePrintLayoutManager.MirrorProfileToLayoutElement();
        }

        public void ConvertSelectedOrDefaultProfileElementToGraphics()
        {
            m_profilePrintLayoutManager.ConvertSelectedOrDefaultProfileElementToGraphics();
        }

        public void BatchPrintExportProfiles()
        {
            m_profilePrintLayoutManager.BatchPrintExportProfiles();
        }

        /// <summary>
        /// Errors in the steps are caught and shown inside the helpers, so the window still opens
        /// with whatever dataset came back.
        /// </summary>
        public void LoadSectionToLongitudinalProfile(IFogLongitudinalSection longitudinalSection)
        {
            InitProfileConverter();

            m_profileDataset = GetProfileDatasetForLongitudinalSection(longitudinalSection);
            // The background is built only when the section names one; otherwise it is cleared so
            // an earlier background does not remain.
            m_profileBackDataset = !string.IsNullOrEmpty(longitudinalSection.BackgroundSectionID) ? GetBackgroundProfileDatasetForLongitudinalSection(longitudinalSection) : null;

            // Only the foreground gets ground levels here; the background helper collects its own.
            CollectTerrainLevelForProfile(m_profileDataset);
            ShowLongitudinalProfileWithData();
        }

        public void LoadMapSelectionToProfile()
        {
            try
            {
                InitProfileConverter();

                m_profileDataset = GetProfileDatasetForMapSelection();
                // A map selection has no background, so any earlier background is dropped.
                m_profileBackDataset = null;

                CollectTerrainLevelForProfile(m_profileDataset);
                ShowLongitudinalProfileWithData();
            }
            catch (Exception e)
            {
                ShowExceptionOnScreen(e);
            }
        }

        /// <summary>
        /// Shows the window again with the datasets already held in the fields.
        /// </summary>
        public void LoadProfileManager()
        {
            ShowLongitudinalProfileWithData();
        }

        public void CloseProfileWindow()
        {
            try
            {
                // Acts only on a visible window; a hidden window keeps its data and its settings
                // are not saved.
                if ((DockableWindow != null) && DockableWindow.IsVisible())
                {
                    DockableWindow.Show(false);
                    // Empties the dialog and raises DatasetReplaced so listeners such as the
                    // layout mirror see an empty profile.
                    LongitudinalProfileDialogImpl.LoadData(null);
                    LongitudinalProfileDialogImpl.LoadBackData(null);
                    OnProfileDatasetReplaced();

                    if (m_user != null)
                    {
                        // Copies the dialog's current state into the user's settings before
                        // SaveSettings persists them.
                        LongitudinalProfileDialogImpl.SetAllSettings();
                        m_user.SaveSettings();
                    }
                }
            }
            catch (Exception)
            {
                m_appContext.ShowErrorMessage(Common.Properties.Resources.ERROR_CLOSE_DOCKABLE_WINDOW_LP);
            }
        }

        public void ShowProfileOptions()
        {
            try
            {
                using (ProfileOptionsDialog optionsDialog = new ProfileOptionsDialog())
                {
                    optionsDialog.SettingManager = m_belnoTra.Options;
                    optionsDialog.SetHelpFactory(m_belnoTra.HelpFactory);
                    optionsDialog.Settings = LongitudinalProfileDialogImpl.Settings;
                    // The handler is attached only while the modal dialog is open, so option
                    // changes apply live through OnProfileSettingsChanges.
                    optionsDialog.OnChangeOptions += OnProfileSettingsChanges;
                    optionsDialog.ShowDialog(m_appContext.ApplicationWnd);
                    optionsDialog.OnChangeOptions -= OnProfileSettingsChanges;
                }
            }
            catch (Exception)
            {
                m_appContext.ShowErrorMessage(Common.Properties.Resources.ERROR_OPTION_PROFILE);
            }
        }

        public void DeactivateAllEvents()
        {
            UnsubscribeFromProfileImportantEvents();
        }

        /// <summary>
        /// Throws NoCurrentProfileException when nothing has been loaded; a dataset without a path
        /// leaves the map unchanged.
        /// </summary>
        public void ZoomMapToCurrentLongitudinalSection()
        {
            ILongitudinalProfileDataset profileDataset = m_profileDataset;

            if (profileDataset == null)
            {
                throw new NoCurrentProfileException();
            }

            if (profileDataset.LongitudinalPath != null)
            {
                IEnvelope tmp = GeometryUtils.CreateCopy(profileDataset.LongitudinalPath.Envelope);
                // The path envelope is projected into the focus map's spatial reference before it
                // becomes the map extent.
                IEnvelope iEnvelope = GeometryUtils.Project(tmp, m_appContext.FocusMap);
                m_appContext.DefaultMapContext.SetMapExtent(iEnvelope, 10);
                m_appContext.DefaultMapContext.Refresh();
            }
        }

        public event OnGraphChanged GraphChanged;

        /// <summary>
        /// Both draw overloads do nothing until a dialog is bound.
        /// </summary>
        public void DrawToCustomRectangle(System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, bool scaleSymbols)
        {
            if (LongitudinalProfileDialogImpl != null)
            {
                LongitudinalProfileDialogImpl.DrawToCustomRectangle(graphics, rectangle, scaleSymbols);
            }
        }

        public void DrawToCustomRectangle(ISimpleDrawer drawer, System.Drawing.Rectangle rectangle)
        {
            if (LongitudinalProfileDialogImpl != null)
            {
                LongitudinalProfileDialogImpl.DrawToCustomRectangle(drawer, rectangle);
            }
        }

        /// <summary>
        /// Exceptions from subscribers are traced and not passed to the caller.
        /// </summary>
        public void OnGraphChanged()
        {
            try
            {
                if (GraphChanged != null)
                {
                    GraphChanged();
                }
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(exc);
            }
        }

        // Project events.

        private void OnCurrentProjectChanged()
        {
            try
            {
                // The order matters: closing saves settings for the old user, and unsubscribing
                // needs the old project to remove its simulation and object handlers, so both run
                // before UpdateProjectDependentObjects replaces them.
                CloseProfileWindow();
                DeactivateAllEvents();
                UpdateProjectDependentObjects();
            }
            catch (Exception)
            {
                //Nothing to do with it.
            }
        }

        // Longitudinal Profile Events. 

        private void SubscribeToProfileImportantEvents()
        {
            try
            {
                if (!m_areLPEventsInitialized && LongitudinalProfileDialogImpl != null)
                {
                    SubscribeToFogApplicationEvents();
                    SubscribeToEditorEvents();
                }

                // The flag is set even when no dialog was bound and nothing was subscribed.
                m_areLPEventsInitialized = true;
            }
            catch
            {
                m_appContext.ShowErrorMessage(Common.Properties.Resources.ERROR_LOAD_DOCKABLE_WINDOW_LP);
            }
        }

        private void UnsubscribeFromProfileImportantEvents()
        {
            try
            {
                if (m_areLPEventsInitialized && LongitudinalProfileDialogImpl != null)
                {
                    UnsubscribeToFogApplicationEvents();
                    UnsubscribeToEditorEvents();
                }

                // Cleared even if nothing was removed, so the next subscribe call can add handlers
                // again.
                m_areLPEventsInitialized = false;
            }
            catch
            {
                m_appContext.ShowErrorMessage(Common.Properties.Resources.ERROR_LOAD_DOCKABLE_WINDOW_LP);
            }
        }

        // Private Profile Methods

        private void ShowLongitudinalProfileWithData()
        {
            try
            {   
                // A hidden window is docked as floating and shown; a visible window keeps its
                // position.
                if (!DockableWindow.IsVisible())
                {
                    DockableWindow.Dock(esriDockFlags.esriDockFloat);
                    DockableWindow.Show(true);
                }

                // Datasets reach the dialog only when one is bound; ZoomAll resets the view to the
                // full extent before DatasetReplaced is raised.
                if (LongitudinalProfileDialogImpl != null)
                {
                    LongitudinalProfileDialogImpl.LoadData(m_profileDataset);
                    LongitudinalProfileDialogImpl.LoadBackData(m_profileBackDataset);
                    LongitudinalProfileDialogImpl.ZoomAll();

                    OnProfileDatasetReplaced();
                }
            }
            catch (Exception)
            {
                m_appContext.ShowErrorMessage(Common.Properties.Resources.ERROR_LOAD_DOCKABLE_WINDOW_LP);
            }
        }

        // Private Events

        private void SubscribeToFogApplicationEvents()
        {
            try
            {
                LongitudinalProfileDialogImpl.OnChangeAccept += OnAccept;
                LongitudinalProfileDialogImpl.OnChangeDecline += OnDecline;
                LongitudinalProfileDialogImpl.PhysicalExtentChanged += RaiseOnPhysicalExtentChanged;
                LongitudinalProfileDialogImpl.OnEditPipe += EditPipe;
                LongitudinalProfileDialogImpl.OnEditManhole += EditManhole;
                LongitudinalProfileDialogImpl.OnChangeSurfacePicture += ChangePicture;
                LongitudinalProfileDialogImpl.OnSelectObjects += SelectSectionInMap;

                // Simulation handlers are added only when both structure and simulation exist; the
                // unsubscribe method tests the same conditions, and the two must stay matched.
                if (m_currentProject.Structure != null)
                {
                    if (m_currentProject.Structure.Simulation != null)
                    {
                        m_currentProject.Structure.Simulation.ResultManager.SimulationTimer.CurrentTimeStepChanged += UpdateLongitudinalProfileCurrentSimulationResults;
                        m_currentProject.Structure.Simulation.ResultManager.CurrentResultManagerObjectChanged += CurrentResultManagerObjectChanged;
                    }

                    ((IFogObjectGroupFactoryEvents)m_currentProject.Structure.ObjectGroupFactory).OnFogObjectsChanged += OnFogObjectsChanged;
                }
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(exc);
            }
        }

        private void UnsubscribeToFogApplicationEvents()
        {
            try
            {
                LongitudinalProfileDialogImpl.OnChangeAccept -= OnAccept;
                LongitudinalProfileDialogImpl.OnChangeDecline -= OnDecline;
                LongitudinalProfileDialogImpl.PhysicalExtentChanged -= RaiseOnPhysicalExtentChanged;
                LongitudinalProfileDialogImpl.OnEditPipe -= EditPipe;
                LongitudinalProfileDialogImpl.OnEditManhole -= EditManhole;
                LongitudinalProfileDialogImpl.OnChangeSurfacePicture -= ChangePicture;
                LongitudinalProfileDialogImpl.OnSelectObjects -= SelectSectionInMap;

                if (m_currentProject.Structure != null)
                {
                    if (m_currentProject.Structure.Simulation != null)
                    {
                        m_currentProject.Structure.Simulation.ResultManager.SimulationTimer.CurrentTimeStepChanged -= UpdateLongitudinalProfileCurrentSimulationResults;
                        m_currentProject.Structure.Simulation.ResultManager.CurrentResultManagerObjectChanged -= CurrentResultManagerObjectChanged;
                    }

                    ((IFogObjectGroupFactoryEvents)m_currentProject.Structure.ObjectGroupFactory).OnFogObjectsChanged -= OnFogObjectsChanged;
                }
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(exc);
            }
        }

        /// <summary>
        /// Invokes when current result manager object is changed (e.g. deleted).
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void CurrentResultManagerObjectChanged(object sender, EventArgs e)
        {
            // A new result manager object reloads with curves reinitialized, while object changes
            // and editor events keep the curves.
            if (DockableWindow.IsVisible())
            {
                ReloadProfileKeepExtent(true);
            }
        }

        private void OnFogObjectsChanged(List<IFogObject> fogObjects)
        {
            if (DockableWindow.IsVisible())
            {
                ReloadProfileKeepExtent(false);
            }
        }

        private void SubscribeToEditorEvents()
        {
            try
            {
                // Each handler is added only if its field is null, so repeated calls add no
                // duplicates.
                IFogEditorEvents eventSource = m_belnoTra.Editor.EditorEvents;

                if (m_undoEventHandler == null)
                {
                    m_undoEventHandler = OnEditorUndo;
                    eventSource.OnUndo += m_undoEventHandler;
                }

                if (m_redoEventHandler == null)
                {
                    m_redoEventHandler = OnEditorRedo;
                    eventSource.OnRedo += m_redoEventHandler;
                }

                if (m_stopEditingEventHandler == null)
                {
                    m_stopEditingEventHandler = OnEditorStopEditing;
                    eventSource.OnStopEditing += m_stopEditingEventHandler;
                }
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(exc);
            }
        }

        private void UnsubscribeToEditorEvents()
        {
            try
            {
                IFogEditorEvents eventSource = m_belnoTra.Editor.EditorEvents;

                if (m_undoEventHandler != null)
                {
                    eventSource.OnUndo -= m_undoEventHandler;
                }

                if (m_redoEventHandler != null)
                {
                    eventSource.OnRedo -= m_redoEventHandler;
                }

                if (m_stopEditingEventHandler != null)
                {
                    eventSource.OnStopEditing -= m_stopEditingEventHandler;
                }

                // Fields are nulled so the next SubscribeToEditorEvents adds the handlers again.
                m_undoEventHandler = null;
                m_redoEventHandler = null; 
                m_stopEditingEventHandler = null;
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(exc);
            }
        }

        private void OnEditorRedo()
        {
            if (DockableWindow.IsVisible())
            {
                ReloadProfileKeepExtent(false);
            }
        }

        private void OnEditorStopEditing(bool saved)
        {
            if (DockableWindow.IsVisible())
            {
                ReloadProfileKeepExtent(false);
            }
        }

        private void OnEditorUndo()
        {
            if (DockableWindow.IsVisible())
            {
                ReloadProfileKeepExtent(false);
            }
        }

        private void OnAccept(string commandNames)
        {
            // Created outside the try so the catch can abort it.
            FogWorkspaceEditingOperation workspaceEditing = FogWorkspaceEditingOperation.Create(m_currentProject.Structure.Workspace);
            try
            {
                // Nothing is written unless the workspace is already in an edit state; otherwise
                // the user gets an error message.
                if (m_appContext.IsWorkspaceInEditState(m_currentProject.Structure.Workspace))
                {
                    workspaceEditing.StartEditing();
                    // The dialog's dataset is written back to the features inside one operation
                    // named by commandNames, and then reloaded from the stored values with the
                    // curves kept.
                    m_profileConverter.ConvertFromProfile(LongitudinalProfileDialogImpl.ProfileDataset);
                    workspaceEditing.StopEditing(commandNames);
                    m_profileConverter.UpdateCurrentProfileValues(LongitudinalProfileDialogImpl.ProfileDataset, false);
                }
                else
                {
                    m_appContext.ShowErrorMessage(Common.Properties.Resources.ERROR_ON_ACCEPT);
                }
            }
            catch (Exception ex)
            {
                workspaceEditing.AbortEditing();
                ShowExceptionOnScreen(ex);
            }
        }

        /// <summary>
        /// Declining changes nothing here.
        /// </summary>
        private void OnDecline(string commandNames)
        {
        }

        private void EditPipe(string id)
        {
            // Opens the object editor for the pipe with this ID; EditManhole does the same for
            // manholes.
            m_currentProject.Structure.Editors.Show(m_appContext.ApplicationWnd, "Pipe", id);
        }

        private void EditManhole(string id)
        {
            m_currentProject.Structure.Editors.Show(m_appContext.ApplicationWnd, "Manhole", id);
        }

        private void ChangePicture()
        {
            // The layout is refreshed only when the profile element found there is a mirror
            // graphic element.
            if (m_profilePrintLayoutManager.FindProfileElementInLayout() is ISimpleMirrorProfileGraphicElement)
            {
                m_profilePrintLayoutManager.RefreshProfileElementInLayout();
            }
        }

        private void SelectSectionInMap(IFOGLongitudinalSectionContent sectionObject)
        {
            try
            {
                m_profileConverter.SetSelectionInMapBySectionObject(sectionObject);
            }
            catch (Exception e)
            {
                ShowExceptionOnScreen(e);
            }
        }

        // Simulation events (raised by Simulation manager).

        private void UpdateLongitudinalProfileCurrentSimulationResults(long currentTimeStep)
        {
            try
            {
                // For the new time step the dialog's dataset is updated in place with current
                // results and redrawn, and DatasetModified is raised with keepExtent true so the
                // view does not move.
                if (m_currentProject != null && m_currentProject.Structure.Simulation.ResultManager.SimulationResultExists)
                {
                    ILongitudinalProfileDataset profileDataset = LongitudinalProfileDialogImpl.ProfileDataset;
                    m_profileConverter.UpdateCurrentResultsInProfileDataset(profileDataset);
                    profileDataset.UpdateAllProfileElements();

                    LongitudinalProfileDialogImpl.DrawContent();
                    OnProfileDatasetModified(true);
                }
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(exc);
            }
        }

        // Private profile update methods.

        private ILongitudinalProfileDataset GetProfileDatasetForMapSelection()
        {
            return m_profileConverter.ConvertMapSelectionToProfile();
        }

        /// <summary>
        /// Conversion errors are shown, and a failed or null conversion falls back to a default
        /// dataset, so callers always receive a dataset.
        /// </summary>
        private ILongitudinalProfileDataset GetProfileDatasetForLongitudinalSection(IFogLongitudinalSection longSection)
        {
            ILongitudinalProfileDataset dataSet = null;
            try
            {
                dataSet = m_profileConverter.GetProfileBySectionObject(longSection.SectionContent);
                // Records the section and its start position on the dataset.
                dataSet.LongitudinalSection = longSection;
                dataSet.StartPosition = longSection.Start;
            }
            catch (Exception ex)
            {
                ShowExceptionOnScreen(ex);
            }

            if (dataSet == null)
            {
                dataSet = ProfileDatasetConstructor.CreateDefaultProfileDataset();
            }

            return dataSet;
        }

        private ILongitudinalProfileDataset GetBackgroundProfileDatasetForLongitudinalSection(IFogLongitudinalSection longSection)
        {
            ILongitudinalProfileDataset dataSet = null;
            try
            {
                IFogLongitudinalSection backgroundSection = m_currentProject.Structure.LongitudinalSections[longSection.BackgroundSectionID];
                // A background is built only for a found section with at least two manholes and
                // one pipe; one with a single manhole, or a failed lookup, yields null.
                if (backgroundSection != null && backgroundSection.SectionContent.Manholes.Count > 1 && backgroundSection.SectionContent.Pipes.Count > 0)
                {
                    dataSet = m_profileConverter.GetProfileBySectionObject(backgroundSection.SectionContent);

                    // Calculate terrain levels on background section to fill profile.
                    CollectTerrainLevelForProfile(dataSet);
                    // The start comes from the foreground section's BackgroundStart, not from the
                    // background section.
                    dataSet.StartPosition = longSection.BackgroundStart;
                }
            }
            catch (Exception ex)
            {
                ShowExceptionOnScreen(ex);
            }

            return dataSet;
        }

        /// <summary>
        /// Aborted operations are silent; construction errors show as a warning report or a full
        /// error report as the exception asks; anything else gets the generic error message.
        /// </summary>
        private void ShowExceptionOnScreen(System.Exception ex)
        {
            if (ex is OperationAbortedException)
            {
                return;
            }

            if (ex is ProfileDatasetConstructionException)
            {
                ProfileDatasetConstructionException constructionException = (ProfileDatasetConstructionException)ex;
                if (constructionException.ShowWithoutDetails)
                {
                    m_appContext.ShowWarningMessage(constructionException.AsWarningReport());
                    return;
                }
                
                m_appContext.ShowErrorMessage(constructionException.AsErrorReport());
                return;
            }

            m_appContext.ShowUnknownErrorMessage(ex);
        }

        // Private profile objects management.
        private void InitProfileConverter()
        {
            // With no current project the converter keeps the project it was last given.
            if (m_currentProject != null)
            {
                m_profileConverter.CurrentProject = m_currentProject;
            }
        }

        /// <summary>
        /// Runs only when a project and a raster layer exist; the grid is sampled along the
        /// dataset's path, converting between the calculation and map spatial references.
        /// </summary>
        private void CollectTerrainLevelForProfile(ILongitudinalProfileDataset profileDataset)
        {
            if (m_currentProject != null)
            {
                try
                {
                    IRasterLayer rasterLayer = m_currentProject.Structure.RasterLayer;

                    if (rasterLayer != null)
                    {
                        GridProfile gridProfile = new GridProfile();
                        IPath longitudinalPath = profileDataset.LongitudinalPath;

                        gridProfile.CurrentProjectSpatialReference = m_currentProject.Structure.CalculationSpatialReference;
                        ISpatialReference mapSpatialReference = Document.FocusMap.SpatialReference;
                        gridProfile.MapSpatialReference = mapSpatialReference;

                        profileDataset.LongitudinalPath = longitudinalPath;
                        gridProfile.RasterLayer = rasterLayer;
                        IList<IPoint2D> coords = gridProfile.GetProfileByGrid(profileDataset);

                        // Clearing comes after sampling, so an exception from GetProfileByGrid
                        // leaves the earlier levels in place.
                        profileDataset.GroundLevel.Clear();
                        foreach (IPoint2D coord in coords)
                        {
                            // Samples that are NaN or below -10,000,000 are dropped; for example Y
                            // = -20000000 is skipped and Y = -5 is kept.
                            if (!double.IsNaN(coord.Y) && coord.Y >= -10000000)
                            {
                                profileDataset.GroundLevel.Add(coord);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    ShowExceptionOnScreen(e);
                }
            }
        }

        /// <summary>
        /// Applies only while the window is visible and a dialog is bound.
        /// </summary>
        private void OnProfileSettingsChanges(OnProfileSettingsChangedArgs args)
        {
            if (DockableWindow.IsVisible() && LongitudinalProfileDialogImpl != null)
            {
                if (args.IsLayoutSynchronizationOptionsChanged)
                {
                    m_profilePrintLayoutManager.UpdateSynchronizationSettings();
                }

                // A zoom change wins: basic plus zoom changes reload at full extent, and basic
                // changes alone reload at the current extent with the curves reinitialized.
                if (args.AreBasicOptionsChanged && !args.IsZoomOptionsChanged)
                {
                    ReloadProfileKeepExtent(true);
                }
                else if (args.IsZoomOptionsChanged)
                {
                    ReloadProfileZoomFullExtent();
                }

                if (args.IsLayoutZoomOptionsChanged)
                {
                    m_profilePrintLayoutManager.RefreshProfileElementInLayout();
                }
            }
        }

        /// <summary>
        /// Public entry for reloading network values; a hidden window is not reloaded.
        /// </summary>
        public void ReloadProfileNetworkValues()
        {
            if (DockableWindow.IsVisible())
            {
                ReloadProfileKeepExtent(false);
            }
        }

        private void ReloadProfileKeepExtent(bool reinitializeCurves)
        {
            // The extents are captured before the update and set back afterwards so the view keeps
            // its zoom.
            IDomain2dCollection currentPhysicalDomains = LongitudinalProfileDialogImpl.CurrentExtents;

            // Current profile dataset will be modified (e.g. with dynamically updated content), when ConverterFrom/To methods are called.
            ILongitudinalProfileDataset profileDataset = LongitudinalProfileDialogImpl.ProfileDataset;
            // The dialog's own dataset is updated in place, and the field is then pointed at it.
            m_profileConverter.UpdateCurrentProfileValues(profileDataset, reinitializeCurves);
            m_profileDataset = profileDataset;

            LongitudinalProfileDialogImpl.OnProfileSettingsChanges();

            LongitudinalProfileDialogImpl.CurrentExtents = currentPhysicalDomains;
            LongitudinalProfileDialogImpl.ResizeContent();

            OnProfileDatasetModified(true);
        }

        /// <summary>
        /// Like ReloadProfileKeepExtent, but the curves are always reinitialized, the view zooms to
        /// full extent, and DatasetModified gets keepExtent false.
        /// </summary>
        private void ReloadProfileZoomFullExtent()
        {
            ILongitudinalProfileDataset profileDataset = LongitudinalProfileDialogImpl.ProfileDataset;
            m_profileConverter.UpdateCurrentProfileValues(profileDataset, true);
            m_profileDataset = profileDataset;

            LongitudinalProfileDialogImpl.OnProfileSettingsChanges();

            LongitudinalProfileDialogImpl.ResizeContent();
            LongitudinalProfileDialogImpl.ZoomAll();

            OnProfileDatasetModified(false);
        }

        // Properties (env. specific)

        internal IMxDocument Document
        {
            // Null before Initialize; CollectTerrainLevelForProfile reads its focus map.
            get
            {
                if (m_appContext == null)
                {
                    return null;
                }

                return m_appContext.MxDocument;
            }
        }

        // Component LP Impl methods

        public event OnProfileDatasetReplaced DatasetReplaced;

        public event OnProfileDatasetModified DatasetModified;

        public event OnPhysicalExtentChanged PhysicalExtentChanged;

        /// <summary>
        /// Listeners are told first and any pending layout refresh runs afterwards; the two methods
        /// below follow the same order.
        /// </summary>
        private void OnProfileDatasetModified(bool keepExtent)
        {
            if (DatasetModified != null)
            {
                DatasetModified(keepExtent);
            }

            RefreshIfNecessary();
        }

        private void OnProfileDatasetReplaced()
        {
            if (DatasetReplaced != null)
            {
                DatasetReplaced();
            }

            RefreshIfNecessary();
        }

        private void RaiseOnPhysicalExtentChanged(IDomain2dCollection currentPhysicalDomains)
        {
            if (PhysicalExtentChanged != null)
            {
                PhysicalExtentChanged(currentPhysicalDomains);
            }

            RefreshIfNecessary();
        }

        private void RefreshIfNecessary()
        {
            if (m_elementRequestedRefresh)
            {
                m_profilePrintLayoutManager.RefreshProfileElementInLayout();
                m_elementRequestedRefresh = false;
            }
        }

        /// <summary>
        /// This property and the three below return null until a dialog is bound.
        /// </summary>
        public ILongitudinalProfileDataset ProfileDataset
        {
            get
            {
                if (LongitudinalProfileDialogImpl == null)
                {
                    return null;
                }

                return LongitudinalProfileDialogImpl.ProfileDataset;
            }
        }
        
        public ILongitudinalProfileDataset BackgroundProfileDataset
        {
            get
            {
                if (LongitudinalProfileDialogImpl == null)
                {
                    return null;
                }

                return LongitudinalProfileDialogImpl.ProfileBackgroundDataset;
            }
        }

        public ILongitudalProfileControlSetting Settings
        {
            get
            {
                if (LongitudinalProfileDialogImpl == null)
                {
                    return null;
                }

                return LongitudinalProfileDialogImpl.Settings.ControlSettings;
            }
        }

        public IDomain2dCollection CurrentPhysicalDomains
        {
            get
            {
                if (LongitudinalProfileDialogImpl == null)
                {
                    return null;
                }

                return LongitudinalProfileDialogImpl.CurrentExtents;
            }
        }

        /// <summary>
        /// The refresh is deferred until the next modified, replaced or extent-changed event.
        /// </summary>
        public void RequestRefresh()
        {
            m_elementRequestedRefresh = true;
        }
    }

    /// <summary>
    /// Thrown by ZoomMapToCurrentLongitudinalSection when no profile has been loaded.
    /// </summary>
    [Serializable]
    public class NoCurrentProfileException : Exception
    {
        public NoCurrentProfileException()
        {
        }
    }
}
