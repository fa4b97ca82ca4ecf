/*
 * Runs an interactive assignment session: the user gathers source features (each with nested
 * targets) in a dialog, and Assign writes them as connection-table rows inside one workspace edit
 * operation. OnClicked starts the session by running an application command, calling Initialize,
 * creating or showing the dialog, restoring the map selection for components already held, and
 * subscribing to editor events. The subclass must have set AssignmentConfiguration and
 * ManualAssigner by the time CustomInitialize returns. Enter or the assign button runs Assign,
 * which validates, asks the user when assigned components carry errors, writes the rows and
 * clears; Esc, the clear button or a user selection change runs ClearAll. The shared flag
 * m_ignoreSelectionEvents is raised around this class's own selection changes so that
 * OnSelectionChanged does not wipe the gathered sources.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.Catchment.Construction;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.Catchment.Assignment.Manual
{
    /// <summary>
    /// Present a GUI for assigning a collection of one layer's features to 
    /// another layers features.
    /// </summary>
    public abstract class FogManualAssignmentGui : IFogManualAssignmentGui
    {
        // Fields =================================
        private readonly IBelnoTra m_extension;
        /// <summary>
        /// Created lazily by GetOrCreateAssignDialog and may later be found disposed, so every use
        /// checks for null and disposal first.
        /// </summary>
        private FogManualAssignmentDialog m_dialog;
        protected ApplicationContext m_appContext;
        /// <summary>
        /// Raised while this class changes the map selection itself, so OnSelectionChanged does not
        /// mistake that change for the user's and clear everything; it is lowered again in finally
        /// blocks.
        /// </summary>
        protected bool m_ignoreSelectionEvents;

        // IFogAssignTool =================================
        protected abstract void CustomInitialize();

        // Constructor -----------------------------------------------------------
        protected FogManualAssignmentGui(IBelnoTra extension)
        {
            m_extension = extension;
            // Window handles, the active view, map selection and command execution all go through
            // this one context built from the extension's application.
            m_appContext = new ApplicationContext(m_extension.Application);
            AssignmentToolImpl = null;
            // The validator is reused; Validate hands it fresh inputs on every Assign.
            Validator = new FogManualAssignmentValidator();
        }

        // Properties -----------------------------------------------------------
        public IFogManualAssignmentToolImpl AssignmentToolImpl { get; private set; }
        protected FogManualAssignmentValidator Validator { get; set; }
        /// <summary>
        /// Tree of gathered source components; each component's AssignmentTargets is itself a
        /// collection, so the tree can nest. A fresh collection is created whenever the dialog is
        /// recreated.
        /// </summary>
        public IManualAssignmentComponentCollection AssignmentSources { get; private set; }
        public IFogManualAssignmentStrategy CurrentAssignmentStrategy
        {
            // Null until GetOrCreateAssignDialog has created the dialog.
            get { return m_dialog == null ? null : m_dialog.CurrentAssignmentStrategy; }
        }
        /// <summary>
        /// Cached snapshot of connection-table rows, reloaded by Initialize, Reset, undo/redo and
        /// after each write; Validate and Assign both read it, so Initialize must run first.
        /// </summary>
        protected IFogConnectionTableRowCollection AllConnections { get; private set; }
        protected IFogManualAssignmentConfiguration AssignmentConfiguration { get; set; }
        protected FogManualAssigner ManualAssigner { get; set; }
        private IFogProject Project
        {
            // Null when no project is open, and Structure then passes that null on.
            get { return m_extension.ProjectRepository.CurrentProject; }
        }
        protected IFogStructure Structure
        {
            get
            {
                return Project == null ? null : Project.Structure;
            }
        }

        // GUI METHODS ==============================================
        public Form GetOrCreateAssignDialog()
        {
            // A new dialog is built only when none exists or the old one is disposed or being
            // disposed; a live dialog is reused, so the gathered sources survive hiding and
            // reshowing.
            if (m_dialog == null || m_dialog.IsDisposed || m_dialog.Disposing)
            {
                if (AssignmentSources != null)
                {
                    // The old collection, still held by the discarded dialog, is emptied before it
                    // is replaced.
                    AssignmentSources.Clear();
                }
                AssignmentSources = new ManualAssignmentComponentCollection();
                m_dialog = new FogManualAssignmentDialog(AssignmentSources);
                // add these to the dialog after creation because AssignClick
                // being required but not available at the time the dialog 
                // was created was too awkward.
                m_dialog.Assignments = AssignmentConfiguration.AreaAssignmentGroups;
                // The dialog's buttons reach the same handlers as the keys: assign runs Assign,
                // cancel runs Deactivate, clear runs ClearAll, and choosing a node flashes that
                // component's feature.
                m_dialog.AssignClick = Assign;
                m_dialog.CancelClick = Deactivate;
                m_dialog.ClearClick = ClearAll;
                m_dialog.NodeClick = FlashFeature;
            }
            return m_dialog;
        }
        protected IWin32Window HWND
        {
            get
            {
                // Owner window for message boxes: the dialog when it is alive and has a window
                // handle, otherwise the application's main window.
                return m_dialog != null && !m_dialog.IsDisposed && m_dialog.IsHandleCreated ?
                    m_dialog :
                    m_appContext.ApplicationWnd;
            }
        }
        protected virtual string Message
        {
            // Subclasses may override this to change the warning Assign shows when
            // already-assigned components carry errors.
            get { return Resources.MANUAL_ASSIGNMENT_SAVING_CONFIRMATION_IF_WARNINGS; }
        }

        // ToolImpl Overrides ========================
        protected bool IsToolActive { get; private set; }

        /// <summary>
        /// Use the arc tool context and gui to get assignment for this extension.
        /// </summary>
        public void OnClicked()
        {
            // A second click during an active session does nothing, so the setup and the event
            // subscriptions are not repeated.
            if (IsToolActive)
            {
                return;
            }
            IsToolActive = true;
            // Runs a fixed application command, identified by this GUID, before the tool sets
            // itself up.
            m_appContext.ExecuteCommand("{37C833F3-DBFD-11D1-AA7E-00C04FA37860}");
            // Initialize loads the configuration the dialog needs and the connection rows Assign
            // needs, so it precedes dialog creation. Handlers are registered last;
            // RestoreMapSelection does not raise m_ignoreSelectionEvents, so any selection change
            // it makes reaches no handler of this class.
            Initialize();
            GetOrCreateAssignDialog();
            ShowFormIfHidden();
            CheckExistingAssimentGroupsAndRestoreSelection();
            RegisterGlobalEventHandlers();
        }
        public bool OnDeactivate()
        {
            // Unsubscribing stops user selection changes from clearing the sources while the tool
            // is inactive; the dialog and its sources are kept for the next activation.
            IsToolActive = false;
            UnRegisterGlobalEventHandlers();
            return true;
        }
        public bool IsEnabled()
        {
            return true;
        }
        public void OnStartSelect()
        {
        }
        public void OnBreakSelect()
        {
        }
        /// <summary>
        /// Virtual so subclasses can add their own handling after a selection; the base only brings
        /// the dialog back if it was hidden.
        /// </summary>
        public virtual void OnStopSelect(IGeometry selection)
        {
            ShowFormIfHidden();
        }
        /// <summary>
        /// Listen for Keys
        /// Esc: clear
        /// <para/>
        /// Enter: assign and create connections
        /// </summary>
        /// <param name="keyCode"></param>
        /// <param name="shift"></param>
        public void OnKeyDown(int keyCode, int shift)
        {
            // clear selections when ESC is pressed
            if (keyCode == 27)
            {
                ClearAll();
            }
                // assign when enter is pressed
            else if (keyCode == 13)
            {
                Assign();
            }
        }
        public void OnKeyUp(int keyCode, int shift)
        { }
        public void OnMouseDown(int button, int shift, int x, int y)
        { }
        public void OnMouseMove(int button, int shift, int x, int y)
        { }
        public void OnMouseUp(int button, int shift, int x, int y)
        { }

        public void OnCurrentProjectChanged()
        {
            // A project switch discards the whole session: handlers off, dialog disposed and
            // forgotten so the next OnClicked builds one against the new project, and the sources
            // emptied.
            UnRegisterGlobalEventHandlers();
            if (m_dialog != null)
            {
                m_dialog.Dispose();
            }
            m_dialog = null;
            IsToolActive = false;
            if (AssignmentSources != null)
            {
                AssignmentSources.Clear();
            }
        }
        public void Reset()
        {
            // Acts only during a session; the cached rows are reloaded after clearing so later
            // validation sees the current table.
            if (IsToolActive)
            {
                ClearAll();
                UpdateConnectionTableRowCollection();
            }
        }

        protected void Deactivate()
        {
            if (IsToolActive)
            {
                // this works if the error is a closing error in the map document
                try
                {
                    // Switches the application's current tool to another fixed command, identified
                    // by this GUID; any exception is written to the trace output and ignored.
                    m_appContext.CurrentTool = m_appContext.GetCommandItem("{C22579D1-BC17-11D0-8667-0000F8751720}");
                }
#pragma warning disable 0168
                catch (Exception e)
                {
                    // eat this error -- it was still scrolling in the output :)
                    Trace.WriteLine(e);
                }
#pragma warning restore 0168
            }
        }
        private void RegisterGlobalEventHandlers()
        {
            try
            {
                // Any exception while subscribing is traced and activation continues without the
                // editor handlers.
                IFogEditorEvents editorEvents = m_extension.Editor.EditorEvents;
                editorEvents.OnSelectionChanged += OnSelectionChanged;
                // Stopping the edit session ends this tool's session; undo and redo only reload
                // the cached connection rows.
                editorEvents.BeforeStopEditing += EditorEvents_BeforeStopEditing;
                editorEvents.OnUndo += EditorEvents_OnUndoRedo;
                editorEvents.OnRedo += EditorEvents_OnUndoRedo;
            }
#pragma warning disable 0168
            catch (Exception e)
            {
                // eat this error -- it was still scrolling in the output :)
                Trace.WriteLine(e);
            }
#pragma warning restore 0168
        }
        private void UnRegisterGlobalEventHandlers()
        {
            try
            {
                IFogEditorEvents editorEvents = m_extension.Editor.EditorEvents;
                editorEvents.OnSelectionChanged -= OnSelectionChanged;
                editorEvents.BeforeStopEditing -= EditorEvents_BeforeStopEditing;
                editorEvents.OnUndo -= EditorEvents_OnUndoRedo;
                editorEvents.OnRedo -= EditorEvents_OnUndoRedo;
            }
#pragma warning disable 0168
            catch (Exception e)
            {
                // eat this error -- it was still scrolling in the output :)
            }
#pragma warning restore 0168
        }
        /// <summary>
        /// With save, the pending sources are written first, while the edit session is still open;
        /// then, saved or not, the handlers are dropped, the dialog closed, the sources emptied and
        /// the tool marked inactive.
        /// </summary>
        private void EditorEvents_BeforeStopEditing(bool save)
        {
            // when the editor stops editing reset the tool
            if (save)
            {
                // this was closing an operation with the workspace
                // and was probably why saving didn't happen.
                Assign();
            }
            UnRegisterGlobalEventHandlers();
            // Close is skipped for a dialog that is disposed, being disposed, or has no window
            // handle.
            if (m_dialog != null && !m_dialog.IsDisposed && !m_dialog.Disposing && m_dialog.IsHandleCreated)
            {
                m_dialog.Close();
            }
            if (AssignmentSources != null)
            {
                AssignmentSources.Clear();
            }
            IsToolActive = false;
        }
        private void EditorEvents_OnUndoRedo()
        {
            // Undo or redo can change the connection table behind the tool, so the cached rows are
            // reloaded.
            UpdateConnectionTableRowCollection();
        }
        private void OnSelectionChanged()
        {
            // Any user selection change during a session discards the gathered sources; changes
            // this class makes itself are filtered out by m_ignoreSelectionEvents.
            if (IsToolActive && !m_ignoreSelectionEvents)
            {
                ClearAll();
            }
        }
        protected void ShowFormIfHidden()
        {
            // show the form if it is closed.
            if (m_dialog != null && !m_dialog.IsDisposed && !m_dialog.Disposing)
            {
                // Shown modeless, owned by the application window; if it is already visible it is
                // only brought to the front.
                if (!m_dialog.Visible)
                {
                    m_dialog.Show(m_appContext.ApplicationWnd);
                }
                else
                {
                    m_dialog.Activate();
                }
            }
        }
        /// <summary>
        /// First walks the whole source tree into a map of element to the set of component IDs; for
        /// example, source A1 with target B7 plus source A2 give {A: {A1, A2}, B: {B7}}. That map
        /// then drives restoring the map selection and removing components whose features no longer
        /// exist. Each step's exceptions are dropped separately, so a failure in one does not stop
        /// the other.
        /// </summary>
        protected virtual void CheckExistingAssimentGroupsAndRestoreSelection()
        {
            // this needs to go through all the assignment components and see if 
            // the assigned components need to be selected on the map (feature selection)
            Dictionary<IFogElement, HashSet<string>> ids = new Dictionary<IFogElement, HashSet<string>>();
            // Declared null first so that the lambda can call itself recursively.
            Action<IManualAssignmentComponentCollection> collect = null;
            collect = parentGroups =>
                      {
                          foreach (IManualAssignmentComponent component in parentGroups)
                          {
                              HashSet<string> idSet;
                              if (!ids.TryGetValue(component.Element, out idSet))
                              {
                                  // Components of the same element share one set at every depth,
                                  // so duplicate IDs collapse into one entry.
                                  ids[component.Element] = idSet = new HashSet<string>();
                              }
                              idSet.Add(component.ID);
                              collect(component.AssignmentTargets);
                          }
                      };
            collect(AssignmentSources);
            if (ids.Count > 0)
            {
                try
                {
                    // Must run before RemoveReferencesToDeletedFeatures, which removes every found
                    // ID from these sets; in the other order the selection would only see IDs
                    // whose features are gone.
                    RestoreMapSelection(ids);
                }
#pragma warning disable 0168
                catch (Exception e)
                {
                    // eat this exception
                }
#pragma warning restore 0168
                try
                {
                    RemoveReferencesToDeletedFeatures(ids);
                }
#pragma warning disable 0168
                catch (Exception e)
                {
                    // eat this exception
                }
#pragma warning restore 0168
            }
        }
        /// <summary>
        /// Works by subtraction: each element's feature class is queried for the IDs in its set,
        /// and every ID the cursor returns is removed, so what remains are IDs without a feature.
        /// For example, set {A1, A2} where only A1 exists leaves {A2}, and the component A2 is then
        /// removed from the tree.
        /// </summary>
        private void RemoveReferencesToDeletedFeatures(Dictionary<IFogElement, HashSet<string>> ids)
        {
            // this deletion section assumes that the ids on the dataset are
            // same as the ids on the geometric feature.
            // Maybe this wouldn't have to be the case if ids were not required to 
            // be unique, but I do not know how to reconcile joins with uniqueness.
            // Other levels of the chain may be better equipped to make this 
            // determination though.
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, string.Empty);
            // Elements with empty sets are skipped, so no query runs for them.
            foreach (var pair in ids.Where(entry => entry.Value.Count > 0))
            {
                IFogElement element = pair.Key;
                HashSet<string> idSet = pair.Value;
                // One filter object serves every element, with only its where clause changed, and
                // it is released once after the loop.
                queryFilter.WhereClause = FogQueryConstructor.IdFieldInList(element.Fields.IDField.ESRIName,
                                                                            idSet);
                using (FOGCursor searchCursor = FOGCursor.MakeSearchCursor(element.ESRIFeatureClass, queryFilter, true))
                {
                    foreach (IRow row in searchCursor.Rows)
                    {
                        string id = (string) GdbUtils.GetRowValue(row, element.Fields.IDField.ESRIIndex);
                        if (!string.IsNullOrEmpty(id))
                        {
                            idSet.Remove(id);
                        }
                    }
                }
            }
            CommonUtils.ReleaseComObject(queryFilter);
            // remove references to ids that were not on the search cursor
            // the idSets at this point represent keys that we not returned on the cursor
            // search, so dereference them
            if (ids.Any(entry => entry.Value.Count > 0))
            {
                Action<IManualAssignmentComponentCollection> checkForMatch = null;
                checkForMatch = assignmentSources =>
                                {
                                    for (int i = 0; i < assignmentSources.Count; i++)
                                    {
                                        IManualAssignmentComponent assignmentSource = assignmentSources[i];
                                        HashSet<string> idSet;
                                        if (ids.TryGetValue(assignmentSource.Element, out idSet) &&
                                            idSet.Contains(assignmentSource.ID))
                                        {
                                            // Removing at i and stepping i back keeps the loop on
                                            // the component that moved into slot i; a removed
                                            // component's targets go with it and are not visited.
                                            assignmentSources.RemoveAt(i--);
                                        }
                                        else
                                        {
                                            // Only components that stay are searched further for
                                            // stale targets.
                                            checkForMatch(assignmentSource.AssignmentTargets);
                                        }
                                    }
                                };
                checkForMatch(AssignmentSources);
            }
        }
        private void RestoreMapSelection(Dictionary<IFogElement, HashSet<string>> ids)
        {
            // The extent is taken once and refreshed before and after the selection, so both the
            // old and the new selection drawing are redrawn.
            IActiveView activeView = m_appContext.ActiveView;
            IEnvelope envelope = activeView.Extent;
            activeView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, envelope);
            foreach (var pair in ids)
            {
                IFeatureLayer layer = pair.Key.ESRIFeatureLayer;
                // Elements with no feature layer on the map are skipped.
                if (layer != null)
                {
                    m_appContext.DefaultMapContext.SelectFeatures(layer, pair.Key.Fields.IDField.ESRIName, pair.Value, true);
                }
            }
            activeView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, envelope);
        }
        /// <summary>
        /// Replaces the layer's selection with the features whose ID is in ids; it does nothing
        /// when the element, its layer or the ID list is missing or empty.
        /// </summary>
        protected void SelectAndRefreshById(IFogElement element, IEnumerable<string> ids)
        {
            if (element != null)
            {
                IFeatureLayer featureLayer = element.ESRIFeatureLayer;
                if (featureLayer != null)
                {
                    string commaDelimitedIds = FOGCursor.CreateCommaSeparatedList(ids, true);
                    // An empty list stops here, so no empty IN clause is built.
                    if (!string.IsNullOrEmpty(commaDelimitedIds))
                    {
                        // here is the part where we change the select cursor
                        // to use the oid of the source table rather than 
                        // the id.
                        bool hasJoin = HasJoint(featureLayer);
                        // A joined layer exposes fields under table-qualified names, so the
                        // qualified OID and ID names are used whenever HasJoint finds a
                        // relationship class.
                        string oidField = hasJoin ? element.Fields.QualifiedOIDFieldName : element.Fields.OIDFieldName;
                        string idField = hasJoin ? element.Fields.IDField.QualifiedESRIName : element.Fields.IDField.ESRIName;
                        // Subfields are limited to the OID and ID fields, and the where clause has
                        // the form "idField IN (list)".
                        IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                            FOGCursor.MakeFieldsList(oidField, idField),
                            string.Format("{0} IN ({1})", idField, commaDelimitedIds));
                        SelectAndRefresh(featureLayer, queryFilter, false);
                        CommonUtils.ReleaseComObject(queryFilter);
                    }
                }
            }
        }
        /// <summary>
        /// Same steps as SelectAndRefreshById, but keyed on object IDs, so only the OID field is
        /// needed, both as subfield and in the clause.
        /// </summary>
        protected void SelectAndRefreshByObjectId(IFogElement element, IEnumerable<int> objectIds)
        {
            if (element != null)
            {
                IFeatureLayer featureLayer = element.ESRIFeatureLayer;
                if (featureLayer != null)
                {
                    string commaDelimitedIds = FOGCursor.CreateCommaSeparatedList(objectIds);
                    if (!string.IsNullOrEmpty(commaDelimitedIds))
                    {
                        // here is the part where we change the select cursor
                        // to use the oid of the source table rather than 
                        // the id.
                        bool hasJoin = HasJoint(featureLayer);
                        string oidField = hasJoin ? element.Fields.QualifiedOIDFieldName : element.Fields.OIDFieldName;
                        IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                            oidField,
                            string.Format("{0} IN ({1})", oidField, commaDelimitedIds));
                        SelectAndRefresh(featureLayer, queryFilter, false);
                        CommonUtils.ReleaseComObject(queryFilter);
                    }
                }
            }
        }

        /// <summary>
        /// True only when the layer implements IFeatureLayerDefinition2 and has a relationship
        /// class set; layers without that interface count as unjoined.
        /// </summary>
        protected static bool HasJoint(IFeatureLayer featureLayer)
        {
            bool hasJoint = false;
            IFeatureLayerDefinition2 fld2 = featureLayer as IFeatureLayerDefinition2;
            if (fld2 != null)
            {
                hasJoint = fld2.RelationshipClass != null;
            }
            return hasJoint;
        }

        protected void SelectAndRefresh(IFeatureLayer featureLayer, IQueryFilter queryFilter, bool append)
        {
            if (featureLayer != null)
            {
                // Raised before the selection change and lowered in finally, so OnSelectionChanged
                // ignores this change even when SelectFeatures throws.
                m_ignoreSelectionEvents = true; // IMPORTANT
                try
                {
                    IEnvelope envelope = m_appContext.DefaultMapContext.Extent;
                    // Refreshing this layer's selection before and after selecting redraws both
                    // the old and the new selection.
                    m_appContext.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, featureLayer,
                                                           envelope);
                    // append true adds to the layer's selection and false replaces it; both
                    // callers in this class pass false.
                    esriSelectionResultEnum selResult = append
                                                            ? esriSelectionResultEnum.esriSelectionResultAdd
                                                            : esriSelectionResultEnum.esriSelectionResultNew;
                    // feature selection test where if at all element is not on the map
                    // but has joins on the connection table and on the group layer.
                    m_appContext.DefaultMapContext.SelectFeatures(featureLayer, queryFilter, selResult, false);
                    m_appContext.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, featureLayer,
                                                           envelope);
                }
                finally
                {
                    m_ignoreSelectionEvents = false;
                }
            }
        }

        public void ClearAll()
        {
            try
            {
                // calling select features is going to cause the selection to changed
                // event to fire, so we have to ignore it to.
                m_ignoreSelectionEvents = true;
                IActiveView activeView = m_appContext.ActiveView;
                // Refreshed before and after clearing, over the whole extent, so the removed
                // selection is redrawn.
                activeView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection,
                null,
                                          activeView.Extent);
                ClearAllInternal();
                activeView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, activeView.Extent);
                AssignmentSources.Clear();
            }
            finally
            {
                m_ignoreSelectionEvents = false;
            }
        }
        
        // for cleaning stuff out.
        protected virtual void ClearAllInternal()
        {
            // Null when no dialog exists; then only the selection-changed event is fired.
            IFogManualAssignmentStrategy strategy = CurrentAssignmentStrategy;
            if (strategy != null)
            {
                ClearSelection(strategy.Element);
                foreach (IFogAssignTargetClass assignTarget in strategy.Targets)
                {
                    ClearSelection(assignTarget.Element);
                }
            }
            // When called from ClearAll the flag is still raised, so this event does not make
            // OnSelectionChanged call ClearAll again.
            m_appContext.DefaultMapContext.FireSelectionChangedEvent();
        }

        /// <summary>
        /// Clear both JunctionLayer and SourceTable selection.
        /// To be sure to get rid of all of the assignment
        /// selections.
        /// </summary>
        protected void ClearSelection(IFogElement element)
        {
            if (element != null)
            {
                IFeatureLayer fl = element.ESRIFeatureLayer;
                // Layers that do not implement IFeatureSelection are left untouched.
                if (fl is IFeatureSelection)
                {
                    ((IFeatureSelection)fl).Clear();
                }
            }
        }

        /// <summary>
        /// With no sources it only clears. Otherwise it validates, refreshes the dialog warnings
        /// and, when an assigned component has errors, asks the user, where No returns with the
        /// sources kept. Then all sources are written inside one edit operation; a failure aborts
        /// it and shows the exception text. After any write attempt, successful or not, ClearAll
        /// runs.
        /// </summary>
        public void Assign()
        {
            if (AssignmentSources.Count == 0)
            {
                ClearAll();
                return;
            }
            // The validator receives AllConnections, so Initialize must have loaded it beforehand.
            Validate();
            m_dialog.UpdateAllWarnings();
            // let the user know that there are existing assignment errors and see if they
            // want to save or revise
            bool anyErrors = CheckExistingErrors(AssignmentSources);
            if (anyErrors)
            {
                // possibly save or cancel save
                if (DialogResult.No == CommonUtils.ShowMessage(HWND,
                                                               Message,
                                                               Resources.WARNING_CAPTION,
                                                               MessageBoxButtons.YesNo,
                                                               MessageBoxIcon.Warning,
                                                               MessageBoxDefaultButton.Button1))
                {
                    return;
                }
            }
            // this where cursor is set to wait
            Cursor.Current = Cursors.WaitCursor;
            // All rows are written inside one operation on the structure's workspace; on an
            // exception AbortEditing is called instead of StopEditing.
            FogWorkspaceEditingOperation op = FogWorkspaceEditingOperation.Create(Structure.Workspace);
            try
            {
                op.StartEditing();
                ManualAssigner.ConnectionTableRows = AllConnections;
                ManualAssigner.AssignmentSources = AssignmentSources;
                ManualAssigner.Assign();
                // Reloaded after the write and before the operation closes, so the cache holds the
                // new rows for the next assignment.
                UpdateConnectionTableRowCollection();
                op.StopEditing(Resources.MANUAL_ASSIGNMENT_OPERATION);
            }
            catch (Exception e)
            {
                op.AbortEditing();
                CommonUtils.ShowErrorMessage(HWND, e.ToString());
            }
            finally
            {
                // The cursor is restored in finally, even when the error message is shown.
                Cursor.Current = Cursors.Default;
            }
            ClearAll();
        }

        private void Validate()
        {
            Validator.AssignmentSources = AssignmentSources;
            Validator.CurrentAssignmentStrategy = CurrentAssignmentStrategy;
            Validator.DatabaseConnections = AllConnections;
            Validator.ValidateNewAssignments();
        }
        /// <summary>
        /// Depth-first: returns true at the first assigned component with errors; unassigned
        /// components and their subtrees are not examined. For example, assigned A1 with no errors
        /// whose assigned target B7 has one error gives true.
        /// </summary>
        private bool CheckExistingErrors(IEnumerable<IManualAssignmentComponent> assignmentSources)
        {
            foreach (IManualAssignmentComponent component in assignmentSources)
            {
                if (component.ConnectionRow.Assigned)
                {
                    if (component.Errors.Count > 0)
                    {
                        return true;
                    }
                    // check children of assigned components
                    if (CheckExistingErrors(component.AssignmentTargets))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        protected void FlashFeature(IManualAssignmentComponent group)
        {
            try
            {
                IFogElement element = group.Element;
                // The ID is matched by equality, with single quotes doubled so an ID containing a
                // quote stays inside the SQL literal; a null ID is matched as the empty string.
                IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, string.Format("{0}='{1}'", element.Fields.IDField.ESRIName, (group.ID ?? string.Empty).Replace("'", "''")));
                using (var cursor = FOGCursor.MakeSearchCursor(element.ESRIFeatureClass, queryFilter, true))
                {
                    // Only the first matching feature is flashed; when none is found nothing
                    // happens, and any exception is dropped.
                    if (cursor.GetNext())
                    {
                        m_appContext.DefaultMapContext.FlashFeature(element.ESRIFeatureLayer, cursor.CurrentFeature);
                    }
                }
                CommonUtils.ReleaseComObject(queryFilter);
            }
#pragma warning disable 0168
            catch (Exception e)
            {
                // eat this exception -- it is annoying.
            }
#pragma warning restore 0168
        }
        protected void UpdateConnectionTableRowCollection()
        {
            // Replaces the cached snapshot with a new collection from the catchment; Structure is
            // dereferenced, so a current project is required.
            AllConnections = Structure.Catchment.GetConnectionTableRows(null);
        }
        // behavior methods
        public void Initialize()
        {
            // The subclass hook runs first because ManualAssigner and AssignmentConfiguration are
            // used right after it.
            CustomInitialize();
            ManualAssigner.Initialize();
            // The configuration is loaded only when it has no groups yet, so repeated activations
            // keep the groups already loaded.
            if (AssignmentConfiguration.AreaAssignmentGroups.Count == 0)
            {
                AssignmentConfiguration.Load();
            }
            UpdateConnectionTableRowCollection();
        }
    }
}
