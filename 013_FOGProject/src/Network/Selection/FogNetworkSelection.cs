/*
 * Selects features of a pipe and manhole network in an ArcGIS map and extends an existing
 * selection with related features. FogNetworkSelection is tied to an extension's project
 * repository. It opens the selection dialogs, builds selectors from their parameters and passes
 * the current project's structure and an ApplicationContext into a configurator, the selectors and
 * the find dialog. Subclasses supply the selection manager and the search strategies.
 * FogSelectionCompleter takes a task list from its subclass and runs the tasks in order on one
 * shared progress bar, giving each task the same structure and map context. Each task reads IDs
 * from one layer, matches them against related features (pipe ends, manholes, connection point
 * parents or associated groups) and adds the matches to the map selection before refreshing the
 * element it changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.ProgressBars;
using FOG.Common.Properties;
using FOG.Project.GUI;
using FOG.Project.Network.Find;
using FOG.Interfaces;
using FOG.Common.ArcGisSystem;
using FOG.Common.ArcGisSystem.Containers;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.Network.Selection
{
    #region FogNetworkSelection

    /// <summary>
    /// Represents the base class for network selection functionality.
    /// </summary>
    /// <remarks>
    /// This class provides methods to manipulate the current selection and find network elements.
    /// </remarks>
    public abstract class FogNetworkSelection : IFogNetworkSelection
    {
        /// <summary>
        /// Current extension.
        /// </summary>
        protected IBelnoTra m_extension;

        /// <summary>
        /// Check boxes for the selection dialog.
        /// </summary>
        protected FogCheckableItemsCollection m_checkableItems;

        /// <summary>
        /// Gets the current project.
        /// </summary>
        /// <value>
        /// The current project.
        /// </value>
        public IFogProject CurrentProject
        {
            // The project is looked up on every read rather than cached, so it follows project
            // switches in the repository. It returns whatever the repository holds, which can be
            // null when no project is open.
            get { return m_extension.ProjectRepository.CurrentProject; }
        }

        /// <summary>
        /// Gets the current structure.
        /// </summary>
        /// <value>
        /// The current structure.
        /// </value>
        public IFogStructure Structure
        {
            // CurrentProject is dereferenced without a check, so reading this with no open project
            // throws a NullReferenceException.
            get { return CurrentProject.Structure; }
        }

        /// <summary>
        /// Gets or sets the selection completing configurator.
        /// </summary>
        /// <value>
        /// The selection completing configurator.
        /// </value>
        protected FogSelectionCompletingConfigurator SelectionCompletingConfigurator
        {
            // This must be assigned before CompleteSelection or InstantiateSelectionCompleter is
            // called, because both dereference it without a null check.
            get; set;
        }

        /// <summary>
        /// Context of the Application available services.
        /// </summary>
        protected ApplicationContext m_appContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="FogNetworkSelection"/> class.
        /// </summary>
        /// <param name="extension">Current extension.</param>
        protected FogNetworkSelection(IBelnoTra extension)
        {
            m_extension = extension;
            // The subscription lets an open checking form be cancelled when the project is
            // replaced. OnCurrentProjectChanged removes the handler again.
            m_extension.ProjectRepository.OnCurrentProjectChanged += new IFOGProjectRepository_CurrentProjectChangedEventHandler(OnCurrentProjectChanged);
            // The ApplicationContext wraps the host application. It supplies the window handle,
            // error messages, the selection environment and the map context that the methods below
            // use.
            m_appContext = new ApplicationContext(m_extension.Application);
        }

        /// <summary>
        /// Called on current project changed.
        /// </summary>
        private void OnCurrentProjectChanged()
        {
            // Only the first open FOGCheckingForm is handled, if there is one.
            var checkingForm = CommonUtils.FindOpenedForms<FOGCheckingForm>().FirstOrDefault();

            if (checkingForm != null)
            {
                // DialogResult is set to Cancel before closing, so code that showed the form
                // modally gets Cancel and not a confirmation.
                checkingForm.DialogResult = DialogResult.Cancel;
                checkingForm.Close();
            }

            // Removing a newly created delegate works because delegates compare equal by target
            // and method. After this, later project changes no longer reach this instance.
            m_extension.ProjectRepository.OnCurrentProjectChanged -= new IFOGProjectRepository_CurrentProjectChangedEventHandler(OnCurrentProjectChanged);
        }

        /// <summary>
        /// Shows the dialog for the selection manager.
        /// </summary>
        public abstract void ShowSelectionManager();

        /// <summary>
        /// Completes the selection.
        /// </summary>
        public void CompleteSelection()
        {
            // With no open project there is nothing to complete, so the configurator is left
            // untouched.
            if (CurrentProject == null)
            {
                return;
            }

            // Context and structure are pushed in on every call. The configurator therefore always
            // works against the project that is current at that moment, not the one present when
            // this object was built.
            SelectionCompletingConfigurator.Context = m_appContext;
            SelectionCompletingConfigurator.Structure = CurrentProject.Structure;
            SelectionCompletingConfigurator.CompleteSelection();
        }

        /// <summary>
        /// Instantiates the selection completer.
        /// </summary>
        /// <returns>FogSelectionCompleter.</returns>
        public FogSelectionCompleter InstantiateSelectionCompleter()
        {
            // Unlike CompleteSelection, this method does not set Context or Structure on the
            // configurator before delegating to it.
            return SelectionCompletingConfigurator.InstantiateSelectionCompleter();
        }

        /// <summary>
        /// Selects pipes which have the same end with a pipe on the initial pipe end or on the opposite one.
        /// </summary>
        /// <param name="pipeOid">The object ID of the initial pipe.</param>
        public void SelectAboveBelow(int pipeOid)
        {
            // A negative OID is taken to mean that no pipe is picked. Zero and positive values go
            // on to the dialog.
            if (pipeOid < 0)
            {
                m_appContext.ShowErrorMessage(Resources.ERROR_PIPE_IS_NOT_SELECTED);
                return;
            }

            // A null result means the dialog was not confirmed, so nothing is selected.
            var parameters = GetParametersFromDialog(pipeOid);
            if (parameters == null)
            {
                return;
            }

            // The selector comes from the virtual factory, so an override can supply a different
            // selector while this dialog flow stays the same.
            var selector = CreateAboveBelowSelector();
            selector.Parameters = parameters;
            selector.Structure = Structure;
            // The combination method (new, add, subtract and so on) is taken from the host's
            // selection environment. The above/below result therefore merges with the existing
            // selection in the way the user has set there.
            selector.SelectionCombinationMethod = m_appContext.MxApplication.SelectionEnvironment.CombinationMethod;
            // Only FogValidationException is turned into an error message. Any other exception
            // escapes to the caller.
            try
            {
                selector.Select();
            }
            catch (FogValidationException ex)
            {
                m_appContext.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Gets the parameters for the above/below selection.
        /// </summary>
        /// <param name="startPipeOid">The OID of the initial pipe.</param>
        /// <returns>Parameters for the above/below selection. Can be null if no parameters was received.</returns>
        protected virtual FogAboveBelowSelectionParameters GetParametersFromDialog(int startPipeOid)
        {
            // The dialog edits this same parameters object, so after an OK the object already
            // holds the user's choices.
            var parameters = new FogAboveBelowSelectionParameters { StartPipeOid = startPipeOid };
            using (var dialog = new FogSelectAboveBelowDialog { Parameters = parameters })
            {
                // Any result other than OK, including closing the window, yields null.
                if (dialog.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
                {
                    return null;
                }
            }

            // The parameters are returned after the using block has disposed the dialog. They do
            // not depend on the dialog instance.
            return parameters;
        }

        /// <summary>
        /// Creates the above/below selector.
        /// </summary>
        /// <returns>The above/below selector.</returns>
        public virtual FogAboveBelowSelector CreateAboveBelowSelector()
        {
            return new FogAboveBelowSelector();
        }

        /// <summary>
        /// Selects pipes and manholes located at the ends of the linear networks.
        /// </summary>
        public virtual void SelectEndPipesAndManholes()
        {
            // The Pipe and Manhole elements are looked up in the project structure by these fixed
            // group names.
            var pipeElement = CurrentProject.Structure["Pipe"];
            // The flag is captured once, before the dialog opens, from whether the pipe element
            // has a selection. A selection made while the dialog is open is not reflected in it.
            var parameters = new SelectEndPipesParameters { CanUsePipeSelection = pipeElement.IsExistSelection };
            using (var dialog = new SelectEndPipesAndManholesDialog { Parameters = parameters })
            {
                // This dialog is owned by the project's window handle, while the other dialogs in
                // this class use ApplicationWnd.
                if (dialog.ShowDialog(CurrentProject.OwnerHWnd) != DialogResult.OK)
                {
                    // Returning inside the using block still disposes the dialog, and it also
                    // skips the map refresh below.
                    return;
                }

                // The selector takes dialog.Parameters back from the dialog. That is the object
                // passed in unless the dialog replaced it.
                var selector = new FogEndPipesAndManholesSelector
                {
                    Parameters = dialog.Parameters,
                    ManholeElement  = CurrentProject.Structure["Manhole"],
                    PipeElement = pipeElement
                };
                selector.Select();
            }

            // The map is refreshed only after a confirmed dialog and a Select call that finished
            // without throwing.
            m_appContext.DefaultMapContext.Refresh();
        }

        #region Find

        /// <summary>
        /// Creates the search strategies.
        /// </summary>
        /// <returns>The search strategies.</returns>
        protected abstract SortableBindingList<FogSearchStrategy> CreateSearchStrategies();

        /// <summary>
        /// Shows the find dialog.
        /// </summary>
        public void ShowFindDialog()
        {
            // Only one find dialog is kept open. If one already exists it is brought to the front
            // instead of creating another with new strategies.
            var findDialog = CommonUtils.FindOpenedForms<FogFindNetworkItemDialog>().FirstOrDefault();
            if (findDialog != null)
            {
                findDialog.Activate();
                return;
            }

            // The dialog is shown modeless with the application window as owner.
            // CreateSearchStrategies runs once for each new dialog.
            findDialog = new FogFindNetworkItemDialog(m_extension, CreateSearchStrategies());
            findDialog.Show(m_appContext.ApplicationWnd);
        }

        #endregion
    }

    #endregion

    #region FogSelectionCompleter

    /// <summary>
    /// Base class for extending the current map selection with related network features. A subclass
    /// builds the steps through CreateTaskList. This class gives every step the shared Structure,
    /// MapContext and progress bar and runs the steps in list order. The Add* flags are only stored
    /// here; the code in this class does not read them.
    /// </summary>
    public abstract class FogSelectionCompleter
    {
        /// <summary>
        /// Gets or sets a value indicating whether manholes connected to selected pipes must be added to the selection.
        /// </summary>
        /// <value><c>true</c> if manholes connected to selected pipes must be added to the selection; otherwise, <c>false</c>.</value>
        public bool AddManholesConnectedToSelectedPipes { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether pipes connecting already selected manholes must be added to the selection.
        /// </summary>
        /// <value><c>true</c> if pipes connecting already selected manholes must be added to the selection; otherwise, <c>false</c>.</value>
        public bool AddPipesBetweenManholes { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether connection points, related to the currently selected pipes, must be added to the selection.
        /// </summary>
        /// <value><c>true</c> if connection points, related to the currently selected pipes, must be added to the selection; otherwise, <c>false</c>.</value>
        public bool AddConnectionPointsRelatedToSelection { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether structures, related to the currently selected pipes, must be added to the selection.
        /// </summary>
        /// <value><c>true</c> if structures, related to the currently selected pipes, must be added to the selection; otherwise, <c>false</c>.</value>
        public bool AddPipeStructures { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether structures, related to the currently selected manholes, must be added to the selection.
        /// </summary>
        /// <value><c>true</c> if structures, related to the currently selected manholes, must be added to the selection; otherwise, <c>false</c>.</value>
        public bool AddManholesStructures { get; set; }

        /// <summary>
        /// Gets or sets the structure.
        /// </summary>
        /// <value>The structure.</value>
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Gets or sets the map context.
        /// </summary>
        /// <value>The map context.</value>
        public MapContext MapContext { get; set; }

        /// <summary>
        /// Gets or sets the progress bar.
        /// </summary>
        /// <value>The progress bar.</value>
        public IFogProgressBar ProgressBar { get; set; }

        /// <summary>
        /// Creates the task list.
        /// </summary>
        /// <returns>Task list.</returns>
        protected abstract IList<FogSelectionCompleterTask> CreateTaskList();

        /// <summary>
        /// Completes the selection.
        /// </summary>
        public void CompleteSelection()
        {
            // A new task list is requested on every call and then run in full.
            var tasks = CreateTaskList();
            CompleteSelectionForTasks(tasks);
        }

        /// <summary>
        /// Runs the given tasks in list order. Structure and MapContext must already be set,
        /// because every task uses them to read layers and change the selection. An empty list does
        /// nothing beyond preparing the bar for zero shares.
        /// </summary>
        protected void CompleteSelectionForTasks(IList<FogSelectionCompleterTask> tasks)
        {
            // A missing progress bar is replaced by a DummyProgressBar, which stays in the
            // property for later calls.
            if (ProgressBar == null)
            {
                ProgressBar = new DummyProgressBar();
            }

            // The bar is prepared for one share per task, so with three tasks it is split into
            // three shares.
            ProgressBar.PrepareSimpleTaskSharing(tasks.Count);
            foreach (var task in tasks)
            {
                // Each task reports into its own share through a coverer, which is disposed when
                // that task returns or throws.
                using (var progreessBar = ProgressBar.CreateShareCoverer())
                {
                    // The shared state is copied into each task just before it runs, so tasks can
                    // be created without it.
                    task.MapContext   = MapContext;
                    task.Structure    = Structure;
                    task.ProgressBar  = progreessBar;
                    task.CompleteSelection();
                }
            }
        }

        #region FogSelectionCompleterTask

        /// <summary>
        /// Base class for one step of selection completion. The completer sets Structure,
        /// MapContext and ProgressBar and then calls CompleteSelection. The helpers below add
        /// features to the selection and refresh the element that changed.
        /// </summary>
        protected abstract class FogSelectionCompleterTask
        {
            /// <summary>
            /// Gets or sets the structure.
            /// </summary>
            /// <value>The structure.</value>
            public IFogStructure Structure { get; set; }

            /// <summary>
            /// Gets or sets the map context.
            /// </summary>
            /// <value>The map context.</value>
            public MapContext MapContext { get; set; }

            /// <summary>
            /// Gets or sets the progress bar.
            /// </summary>
            /// <value>The progress bar.</value>
            public IFogProgressBar ProgressBar { get; set; }
            
            /// <summary>
            /// Completes the selection of the task.
            /// </summary>
            public abstract void CompleteSelection();

            /// <summary>
            /// Selects the element's features whose ID attribute is in ids. The internal ID field
            /// name is first translated into the field name the ESRI layer uses, and the element is
            /// refreshed after the selection changes.
            /// </summary>
            protected void SelectIdsAndRefresh(IFogElement element, IEnumerable<string> ids)
            {
                MapContext.SelectFeatures(element.ESRIFeatureLayer, element.Fields.FindESRILayerFieldName(element.Fields.IDFieldName), ids, true);
                element.Refresh();
            }

            /// <summary>
            /// Works like SelectIdsAndRefresh, but matches features by object ID instead of by the
            /// ID attribute.
            /// </summary>
            protected void SelectOidsAndRefresh(IFogElement element, IEnumerable<int> oids)
            {
                MapContext.SelectFeatures(element.ESRIFeatureLayer, oids, true);
                element.Refresh();
            }

            protected void SelectByQueryAndRefresh(IFogElement element, IQueryFilter filter)
            {
                // esriSelectionResultAdd joins the features the query returns to the layer's
                // current selection instead of replacing it.
                MapContext.SelectFeatures(element.ESRIFeatureLayer, filter, esriSelectionResultEnum.esriSelectionResultAdd);
                element.Refresh();
            }

            /// <summary>
            /// Returns the distinct, non-empty ID values that the element's layer cursor yields.
            /// The filter reads only the ID field and only rows where that field is not null.
            /// </summary>
            protected HashSet<string> GetAllSelectedIds(IFogElement element)
            {
                HashSet<string> result = new HashSet<string>();

                string idFieldInternalName = element.Fields.IDField.InternalName;
                var filter = GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(element, true, false, idFieldInternalName), FogQueryConstructor.FieldIsNotNull(element, idFieldInternalName));
                using (var cursor = FOGCursor.MakeSearchCursor(element.ESRIFeatureLayer, filter))
                {
                    foreach (IFeature feature in cursor.Features)
                    {
                        string currentId = element.GetRowValue<string>(feature, idFieldInternalName);
                        // The query already leaves out nulls, but empty strings can still come
                        // back and are skipped here.
                        if (string.IsNullOrEmpty(currentId))
                        {
                            continue;
                        }

                        result.Add(currentId);
                    }
                }

                // The query filter is a COM object, and it is released explicitly once the cursor
                // has been disposed.
                CommonUtils.ReleaseComObject(filter);
                return result;
            }
        }

        #endregion

        #region SelectManholesConnectedToSelectedPipesTask

        /// <summary>
        /// Adds to the selection the manholes found at either end of pipes returned by the pipe
        /// layer cursor. Manholes that the manhole layer cursor already returns are left out.
        /// </summary>
        protected class SelectManholesConnectedToSelectedPipesTask : FogSelectionCompleterTask
        {
            public override void CompleteSelection()
            {
                IFogElement pipe = Structure["Pipe"];
                IFogElement manhole = Structure["Manhole"];

                IFeatureLayer manholeLayer = manhole.ESRIFeatureLayer;
                // The character-length function name is taken from the workspace's SQL dialect, so
                // the where clause works with the database behind the pipe data.
                var function = ((ISQLSyntax)pipe.Workspace).GetFunctionName(esriSQLFunctionName.esriSQL_CHARLENGTH); 
                var fromId = pipe.Fields["FromManholeID"];
                var toId = pipe.Fields["ToManholeID"];
                var idField = manhole.Fields.IDField;

                var result = new HashSet<string>();
                var fieldsList = FOGCursor.MakeFieldsList(manhole.Fields.OIDFieldName, idField.ESRIName);
                // The clause keeps only rows with a non-null, non-empty ID. For an ID field MH_ID
                // and a function named LEN it reads "MH_ID IS NOT NULL AND (LEN(MH_ID)>0)".
                var filter = GdbUtils.CreateQueryFilter(fieldsList, string.Format("{0} IS NOT NULL AND ({1}({0})>0)", idField.ESRIName, function));
                try
                {
                    // These IDs come from the manhole layer cursor. They are excluded from the
                    // result, so only manholes not yet returned there are added.
                    HashSet<string> selectedIds = new HashSet<string>();
                    using (var cursor = FOGCursor.MakeSearchCursor(manholeLayer, filter))
                    {
                        foreach (IFeature feature in cursor.Features)
                        {
                            string currentId = (string)GdbUtils.GetRowValue(feature, idField.ESRIIndex);
                            selectedIds.Add(currentId);
                        }
                    }

                    // The same filter object is reused for the pipe query. Its fields switch to
                    // the OID and the two end IDs, and its where clause is cleared, so every pipe
                    // the layer cursor returns is read.
                    filter.SubFields = FOGCursor.MakeFieldsList(pipe.Fields.OIDFieldName, fromId.ESRIName, toId.ESRIName);
                    filter.WhereClause = string.Empty;
                    using (var cursor = FOGCursor.MakeSearchCursor(pipe.ESRIFeatureLayer, filter))
                    {
                        foreach (IFeature feature in cursor.Features)
                        {
                            //Get  ManholeID
                            string currentId = (string)GdbUtils.GetRowValue(feature, fromId.ESRIIndex);
                            // Example: pipes A (M1 to M2) and B (M2 to M3), with M2 already known,
                            // give the result {M1, M3}. The hash set stores a manhole shared by
                            // several pipes only once.
                            if (!string.IsNullOrEmpty(currentId) && !selectedIds.Contains(currentId))
                            {
                                result.Add(currentId);
                            }

                            currentId = (string)GdbUtils.GetRowValue(feature, toId.ESRIIndex);
                            if (!string.IsNullOrEmpty(currentId) && !selectedIds.Contains(currentId))
                            {
                                result.Add(currentId);
                            }
                        }
                    }
                }
                finally
                {
                    // The filter is released in the finally block, so it is freed even if one of
                    // the cursors throws.
                    CommonUtils.ReleaseComObject(filter);
                }

                // The collected IDs are matched against the manhole ID field and added to the
                // selection.
                SelectIdsAndRefresh(manhole, result);
            }
        }

        #endregion

        #region SelectPipesBetweenManholesTask

        /// <summary>
        /// Adds pipes whose two end manholes both appear in the manhole layer cursor's result and
        /// which are not already selected on the pipe layer.
        /// </summary>
        protected class SelectPipesBetweenManholesTask : FogSelectionCompleterTask
        {
            public override void CompleteSelection()
            {
                IFogElement pipe = Structure["Pipe"];
                IFeatureLayer pipeLayer = pipe.ESRIFeatureLayer;
                IFogElement manhole = Structure["Manhole"];
                var function = ((ISQLSyntax)pipe.Workspace).GetFunctionName(esriSQLFunctionName.esriSQL_CHARLENGTH);
                var pipeIdField = pipe.Fields.IDField;
                var fromId = pipe.Fields["FromManholeID"];
                var toId = pipe.Fields["ToManholeID"];
                var idField = manhole.Fields.IDField;

                var result = new List<int>();
                var fieldsList = FOGCursor.MakeFieldsList(manhole.Fields.OIDFieldName, idField.ESRIName);
                var filter = GdbUtils.CreateQueryFilter(fieldsList, string.Format("{0} IS NOT NULL AND ({1}({0})>0)", idField.ESRIName, function));
                try
                {
                    HashSet<string> selectedIds = new HashSet<string>();
                    using (var cursor = FOGCursor.MakeSearchCursor(manhole.ESRIFeatureLayer, filter))
                    {
                        foreach (IFeature feature in cursor.Features)
                        {
                            string currentId = (string)GdbUtils.GetRowValue(feature, idField.ESRIIndex);
                            selectedIds.Add(currentId);
                        }
                    }

                    // The second query reads the OID, pipe ID and both end IDs. Its clause
                    // requires all three IDs to be non-empty, so pipes with a missing end are
                    // never considered.
                    filter.SubFields = FOGCursor.MakeFieldsList(pipe.Fields.OIDFieldName, pipeIdField.ESRIName, fromId.ESRIName, toId.ESRIName);
                    filter.WhereClause = string.Format("{0} IS NOT NULL AND ({1}({0})>0) AND {2} IS NOT NULL AND ({1}({2})>0) AND {3} IS NOT NULL AND ({1}({3})>0)", pipeIdField.ESRIName, function, fromId.ESRIName, toId.ESRIName);
                    // The pipe layer's current selection is captured once, before the scan. Those
                    // pipes are skipped so they are not added a second time.
                    var selectedOids = new HashSet<int>(CartoUtils.GetSelectedOids(pipeLayer));
                    // This cursor runs on the pipe feature class, not on the layer, and matches
                    // are filtered in memory below.
                    using (var cursor = FOGCursor.MakeSearchCursor(pipe.ESRIFeatureClass, filter))
                    {
                        foreach (IFeature feature in cursor.Features)
                        {
                            if (selectedOids.Contains(feature.OID))
                            {
                                continue;
                            }

                            // Here the end IDs are read by field name through the element, unlike
                            // the index-based reads in the manhole pass.
                            string fromManholeId = pipe.GetRowValue<string>(feature, "FromManholeID");
                            string toManholeId = pipe.GetRowValue<string>(feature, "ToManholeID");

                            // Example: with manholes {M1, M2}, an unselected pipe from M1 to M2 is
                            // added. A pipe from M2 to M3 is not, because M3 is missing from the
                            // set.
                            if (selectedIds.Contains(fromManholeId) && selectedIds.Contains(toManholeId))
                            {
                                result.Add(feature.OID);
                            }
                        }
                    }
                }
                finally
                {
                    CommonUtils.ReleaseComObject(filter);
                }

                SelectOidsAndRefresh(pipe, result);
            }
        }

        #endregion

        #region SelectConnectionPointsRelatedToPipesTask

        /// <summary>
        /// Adds connection points that are not already selected and whose ID field value equals an
        /// ID returned by the layer cursor of the element named by
        /// Structure.Catchment.ConnectionPointParent.
        /// </summary>
        protected class SelectConnectionPointsRelatedToPipesTask : FogSelectionCompleterTask
        {
            public override void CompleteSelection()
            {
                // The parent element is looked up by the group name stored in the catchment
                // settings of the structure.
                IFogElement catchmentArea = Structure[Structure.Catchment.ConnectionPointParent];
                IFogElement connectionPoint = Structure["ConnectionPoint"];
                IFeatureLayer connectionPointLayer = connectionPoint.ESRIFeatureLayer;
                // The length function is taken from the parent element's workspace. It is used
                // only in the first query, because the where clause is cleared before the second.
                var function = ((ISQLSyntax)catchmentArea.Workspace).GetFunctionName(esriSQLFunctionName.esriSQL_CHARLENGTH);
                var catchmentAreaIdField = catchmentArea.Fields.IDField;
                var connectionPointIdField = connectionPoint.Fields.IDField;

                var result = new List<int>();
                var fieldsList = FOGCursor.MakeFieldsList(catchmentArea.Fields.OIDFieldName, catchmentAreaIdField.ESRIName);
                var filter = GdbUtils.CreateQueryFilter(fieldsList, string.Format("{0} IS NOT NULL AND ({1}({0})>0)", catchmentAreaIdField.ESRIName, function));
                try
                {
                    HashSet<string> selectedIds = new HashSet<string>();
                    using (var cursor = FOGCursor.MakeSearchCursor(catchmentArea.ESRIFeatureLayer, filter))
                    {
                        foreach (IFeature feature in cursor.Features)
                        {
                            string currentId = (string)GdbUtils.GetRowValue(feature, catchmentAreaIdField.ESRIIndex);
                            selectedIds.Add(currentId);
                        }
                    }

                    // The connection point selection is captured before scanning, so points that
                    // are already selected are not added again.
                    var selectedOids = new HashSet<int>(CartoUtils.GetSelectedOids(connectionPointLayer));
                    filter.SubFields = FOGCursor.MakeFieldsList(connectionPoint.Fields.OIDFieldName, connectionPointIdField.ESRIName);
                    // With an empty where clause, every connection point in the feature class is
                    // read and checked in memory.
                    filter.WhereClause = string.Empty;
                    using (var cursor = FOGCursor.MakeSearchCursor(connectionPoint.ESRIFeatureClass, filter))
                    {
                        foreach (IFeature feature in cursor.Features)
                        {
                            if (selectedOids.Contains(feature.OID))
                            {
                                continue;
                            }

                            // The value compared with the parent IDs is read, by index, from the
                            // connection point's own ID field.
                            string parentId = (string)GdbUtils.GetRowValue(feature, connectionPointIdField.ESRIIndex);
                            if (selectedIds.Contains(parentId))
                            {
                                result.Add(feature.OID);
                            }
                        }
                    }
                }
                finally
                {
                    CommonUtils.ReleaseComObject(filter);
                }

                SelectOidsAndRefresh(connectionPoint, result);
            }
        }

        #endregion

        #region SelectStructuredElementsConnectedToPipesTask

        /// <summary>
        /// Adds features from groups associated with pipes as main-structure objects, except
        /// ConnectionPoint. A feature is added when its associated field holds the ID of a pipe
        /// returned by the pipe layer cursor.
        /// </summary>
        protected class SelectStructuredElementsConnectedToPipesTask : FogSelectionCompleterTask
        {
            public override void CompleteSelection()
            {
                var pipe = Structure["Pipe"];
                var selectedIds = GetSelectedPipesWithStructures();
                // With no pipe IDs there is nothing to match, so no query is built at all.
                if (selectedIds == null || selectedIds.Count == 0)
                {
                    return;
                }

                // One filter is created here and reused. Only its where clause changes from one
                // associated group to the next.
                var filter = GdbUtils.CreateQueryFilter(string.Empty, string.Empty);
                try
                {
                    foreach (IAssociatedGroupDescription agd in pipe.FogObjectGroup.AssociatedGroupDescriptions.Values)
                    {
                        // Only main-structure associations qualify, and the ConnectionPoint group
                        // is excluded by name even when it is associated that way.
                        if (agd.AssociatedType == fogGroupAssociationType.fo2MainStructureObject && agd.GroupName != "ConnectionPoint")
                        {
                            // The loop scans the association's field pairs for the one whose
                            // pipe-side field is the pipe ID field.
                            for (int i = 0; i < agd.FieldAssociationsCount; i++)
                            {
                                if (agd.GetField(i) != pipe.Fields.IDFieldName)
                                {
                                    continue;
                                }

                                var fogElement = Structure[agd.GroupName];
                                IFeatureLayer featLayer = fogElement.ESRIFeatureLayer;
                                if (featLayer == null)
                                {
                                    // A group without a feature layer cannot be selected from, so
                                    // this group is skipped.
                                    break;
                                }

                                // The where clause matches the group's associated field against
                                // every collected pipe ID, and the matching features are added to
                                // that group's selection.
                                filter.WhereClause = FogQueryConstructor.IdFieldInList(fogElement, agd.GetAssociatedField(i), selectedIds);
                                SelectByQueryAndRefresh(fogElement, filter);
                                // Only the first matching field pair of each group is used.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    CommonUtils.ReleaseComObject(filter);
                }
            }

            /// <summary>
            /// Select pipe ids from selected elements of the FOG pipe structure layer. 
            /// </summary>
            protected virtual HashSet<string> GetSelectedPipesWithStructures()
            {
                // Collects the distinct, non-empty pipe IDs returned by the pipe layer cursor. The
                // query itself places no condition on attached structures.
                var pipe = Structure["Pipe"];
                var function = ((ISQLSyntax)pipe.Workspace).GetFunctionName(esriSQLFunctionName.esriSQL_CHARLENGTH);
                var idField = pipe.Fields.IDField;

                var result = new HashSet<string>();
                var fieldsList = FOGCursor.MakeFieldsList(pipe.Fields.OIDFieldName, idField.ESRIName);
                var filter = GdbUtils.CreateQueryFilter(fieldsList, string.Format("{0} IS NOT NULL AND ({1}({0})>0)", idField.ESRIName, function));
                using (var cursor = FOGCursor.MakeSearchCursor(pipe.ESRIFeatureLayer, filter))
                {
                    foreach (IFeature feature in cursor.Features)
                    {
                        string currentId = (string)GdbUtils.GetRowValue(feature, idField.ESRIIndex);
                        result.Add(currentId);
                    }
                }

                // The filter is released after the cursor has been disposed.
                CommonUtils.ReleaseComObject(filter);

                return result;
            }
        }

        #endregion

        #region SelectStructuredElementsConnectedToManholesTask

        /// <summary>
        /// Follows the same scheme as the pipe task, but starts from manholes and excludes both the
        /// ConnectionPoint and Pipe groups.
        /// </summary>
        protected class SelectStructuredElementsConnectedToManholesTask : FogSelectionCompleterTask
        {
            public override void CompleteSelection()
            {
                var manhole = Structure["Manhole"];
                var selectedIds = GetSelectedManholesWithStructures();
                // GetSelectedManholesWithStructures always returns a set, so only whether it is
                // empty is checked.
                if (!selectedIds.Any())
                {
                    return;
                }

                var filter = GdbUtils.CreateQueryFilter(string.Empty, string.Empty);
                try
                {
                    foreach (IAssociatedGroupDescription agd in manhole.FogObjectGroup.AssociatedGroupDescriptions.Values)
                    {
                        if (agd.AssociatedType == fogGroupAssociationType.fo2MainStructureObject && agd.GroupName != "ConnectionPoint" && agd.GroupName != "Pipe")
                        {
                            for (int i = 0; i < agd.FieldAssociationsCount; i++)
                            {
                                if (agd.GetField(i) != manhole.Fields.IDFieldName)
                                {
                                    continue;
                                }

                                // The associated group is resolved by name in the structure, and
                                // its layer must exist for the selection below.
                                var fogElement = Structure[agd.GroupName];
                                IFeatureLayer featLayer = fogElement.ESRIFeatureLayer;
                                if (featLayer == null)
                                {
                                    break;
                                }

                                // The ID list is built with QualifiedIdFieldInList against the
                                // group's associated field.
                                filter.WhereClause = FogQueryConstructor.QualifiedIdFieldInList(fogElement, agd.GetAssociatedField(i), selectedIds);
                                try
                                {
                                    SelectByQueryAndRefresh(fogElement, filter);
                                }
                                catch (Exception ex)
                                {
                                    // A failure is rethrown with the element's internal name and
                                    // the full ID list, and the original exception is kept as the
                                    // inner exception.
                                    throw new Exception(string.Format("Can' select features from {0} by ids {1}", fogElement.InternalName, string.Join(", ", selectedIds.ToArray())), ex);
                                }

                                // Only the first matching field pair of each group is used.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    CommonUtils.ReleaseComObject(filter);
                }
            }

            /// <summary>
            /// IDs of the selected manholes, which have structures (in the current map context).
            /// </summary>
            private IEnumerable<string> GetSelectedManholesWithStructures()
            {
                // Collects the distinct, non-empty manhole IDs returned by the manhole layer
                // cursor, using the same non-empty ID clause as the other tasks.
                var manhole = Structure["Manhole"];
                var function = ((ISQLSyntax)manhole.Workspace).GetFunctionName(esriSQLFunctionName.esriSQL_CHARLENGTH);
                var idField = manhole.Fields.IDField;

                var result = new HashSet<string>();
                var fieldsList = FOGCursor.MakeFieldsList(manhole.Fields.OIDFieldName, idField.ESRIName);
                var filter = GdbUtils.CreateQueryFilter(fieldsList, string.Format("{0} IS NOT NULL AND ({1}({0})>0)", idField.ESRIName, function));
                using (var cursor = FOGCursor.MakeSearchCursor(manhole.ESRIFeatureLayer, filter))
                {
                    foreach (IFeature feature in cursor.Features)
                    {
                        string currentId = (string)GdbUtils.GetRowValue(feature, idField.ESRIIndex);
                        result.Add(currentId);
                    }
                }

                // The filter is released only after the cursor has been disposed.
                CommonUtils.ReleaseComObject(filter);

                return result;
            }
        }

        #endregion
    }

    #endregion
}
