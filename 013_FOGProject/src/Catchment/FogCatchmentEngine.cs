/*
 * Ties a project's catchment, connection point and connection table elements to ArcGIS editing so
 * derived engines can create, delete, split and merge catchments, manage connection points, and
 * compute per-catchment values from intersecting site layers. Most database operations first call
 * InitDatabaseMembers, which refreshes the cached feature classes, layers and connection table
 * from Structure, so those fields hold valid values only after such a call. Deleting catchments or
 * connection points marks the linked connection table rows unassigned through
 * ConnectionRowDataset, and the OnAfter handlers later delete those rows outright. Calculate walks
 * all or selected catchment features inside one workspace edit, intersects each with every site
 * layer, and passes the collected values to virtual hooks that derived engines override,
 * optionally drawing the intersections as map graphics afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using System.Xml.Serialization;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geoprocessor;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Framework;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment.Construction;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.Catchment
{
    /// <summary>
    /// Abstract engine shared by concrete catchment engines; subclasses must supply SplitCatchments
    /// and AutomaticAssign, and should set CatchmentEditor, CatchmentModel and the other
    /// protected-set properties, because the creation, merge and disjoint members dereference
    /// CatchmentEditor without a null check.
    /// </summary>
    public abstract class FogCatchmentEngine : IFogCatchmentEngine, IFogConnectionRowDataset
    {
        #region Constants

        /// <summary>
        /// Tag written into the Type of every graphic element that Calculate creates, and the key
        /// passed to DeleteAllElements, so deleting previous graphics removes only elements
        /// produced by this calculation.
        /// </summary>
        public const string GRAPHICS_ELEMENT_TYPE = "FOG.Catchment.AreaCalculation";
        /// <summary>
        /// Field looked up in each catchment element; when an element has it,
        /// UpdateCatchmentLayerVisibility filters that layer by catchment type through a definition
        /// expression instead of hiding the whole layer.
        /// </summary>
        public const string CATCHMENT_TYPE_FOG_FIELD_NAME = "CatchmentType";
        public const string SHOW_DIALOG_PARAMETER_NAME = "ShowDialog";
        public const string CONNECTION_TABLE_PARAMETER_KEY = "ConnectionTableParameterKey";
        /// <summary>
        /// Parameters key under which a caller may pass an IRunoffAreaDescription whose row
        /// supplies the non-standard field values for a new catchment.
        /// </summary>
        public const string PARENT_AREA_DESCRIPTION = "ParentAreaDescription";

        #endregion Constants

        #region Fields

        /// <summary>
        /// Wrapper around the extension's application; used for map refreshes, selection, the
        /// progress bar, error messages and the document's operation stack.
        /// </summary>
        protected ApplicationContext m_appContext;
        /// <summary>
        /// Taken from the project's configuration manager in the constructor; supplies the
        /// application and the option that turns auto-assignment after creation on or off.
        /// </summary>
        protected IBelnoTra m_extension;

        protected bool m_showCurrentTypeOnly;

        /// <summary>
        /// Cached structure elements and their ESRI objects, filled only by InitDatabaseMembers;
        /// each stays null when the structure has no element of that name.
        /// </summary>
        protected IFogElement m_catchmentElement;
        protected IFogElement m_connectionPointElement;
        protected IFogElement m_connectionTableElement;

        protected IFeatureClass m_catchmentFeatureClass;
        protected IFeatureClass m_connectionPointFeatureClass;
        protected IFeatureLayer m_catchmentFeatureLayer;
        protected IFeatureLayer m_connectionPointFeatureLayer;
        protected ITable m_connectionTable;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The project must already carry a configuration manager with an extension, because the
        /// application context is built from it before anything else is set.
        /// </summary>
        protected FogCatchmentEngine(IFogProject project, string[] catchmentElementNames)
        {
            m_extension = project.ConfigurationManager.Extension;
            m_appContext = new ApplicationContext(m_extension.Application);

            FOGCatchmentElementNames = catchmentElementNames;
            CurrentProject = project;
            // The connection row dataset gets the project's structure so GetConnectionTableRows
            // and SetConnectionTableRows read and write the tables of this project.
            ConnectionRowDataset = new FogConnectionTableRowsDataset() { Structure = project.Structure };
        }

        #endregion Constructors

        #region Implementation of IFogCatchmentEngine

        #region Properties

        protected IFogProject CurrentProject { get; private set; }

        /// <summary>
        /// Null-safe so callers can read it before a project is set; members that index into
        /// Structure still fail if it is null.
        /// </summary>
        protected IFogStructure Structure
        {
            get
            {
                return CurrentProject == null ? null : CurrentProject.Structure;
            }
        }

        protected IWin32Window OwnerHWnd
        {
            get
            {
                return CurrentProject == null ? null : CurrentProject.OwnerHWnd;
            }
        }

        /// <summary>
        /// Shortcut to the editor's creator; throws a NullReferenceException if a subclass never
        /// set CatchmentEditor.
        /// </summary>
        protected IFogCatchmentCreator CatchmentCreator
        {
            get
            {
                return CatchmentEditor.Creator;
            }
        }

        public IFogCatchmentModel CatchmentModel { get; protected set; }

        public IFogCatchmentEditor CatchmentEditor { get; protected set; }

        public string[] FOGCatchmentElementNames { get; private set; }
        public string ConnectionPointParent { get; protected set; }

        public FogCatchmentRelationshipType CatchmentRelationshipType { get; protected set; }

        public IConnectionPointAssignedItemDetector ConnectionPointAssignedItemDetector { get; protected set; }

        public IFogConnectionRowDataset ConnectionRowDataset { get; protected set; }

        /// <summary>
        /// Re-reads the three elements from Structure on every call, so schema or layer changes
        /// made since the last call are picked up; virtual so derived engines can cache further
        /// members.
        /// </summary>
        protected virtual void InitDatabaseMembers()
        {
            m_catchmentElement = Structure[StructureConstants.Catchments.ELEMENT_NAME];
            if (m_catchmentElement != null)
            {
                m_catchmentFeatureClass = m_catchmentElement.ESRIFeatureClass;
                m_catchmentFeatureLayer = m_catchmentElement.ESRIFeatureLayer;
            }

            m_connectionPointElement = Structure[StructureConstants.ConnectionPoints.ELEMENT_NAME];
            if (m_connectionPointElement != null)
            {
                m_connectionPointFeatureClass = m_connectionPointElement.ESRIFeatureClass;
                m_connectionPointFeatureLayer = m_connectionPointElement.ESRIFeatureLayer;
            }

            m_connectionTableElement = Structure[StructureConstants.ConnectionTable.ELEMENT_NAME];
            if (m_connectionTableElement != null)
            {
                m_connectionTable = m_connectionTableElement.ESRITable;                
            }
        }

        /// <summary>
        /// Setting the flag immediately reapplies layer visibility and definition expressions, so
        /// toggling it updates the map without a separate call.
        /// </summary>
        public bool ShowCatchmentOfSelectedTypeOnly
        {
            get
            {
                return m_showCurrentTypeOnly;
            }
            set
            {
                m_showCurrentTypeOnly = value;
                UpdateCatchmentLayerVisibility();
            }
        }

        #endregion Properties

        #region Catchment Creation Methods

        /// <summary>
        /// True only when the selected area-type group has a first item whose element is a feature
        /// class that also has a feature layer in the map; false for an empty group.
        /// </summary>
        public virtual bool CanCreateCatchment
        {
            get
            {
                IFogRunoffSourceAreaType currentAreaType = Structure.RunoffAreaTypes.FirstOrDefaultItemInSelectedGroup;
                if (currentAreaType != null)
                {
                    IFogElement catchmentElement = currentAreaType.Element;
                    return catchmentElement != null
                        && catchmentElement.IsFeatureClass
                        && catchmentElement.ESRIFeatureLayer != null;
                }
                return false;
            }
        }

        /// <summary>
        /// Public entry point that starts creation with an empty parameter set.
        /// </summary>
        public void CreateCatchment(IGeometry geometry)
        {
            CreateCatchment(geometry, new SimpleParametersDictionary());
        }

        protected virtual void CreateCatchment(IGeometry geometry, ISimpleParametersDictionary parameters)
        {
            // The auto-assign option is copied from the project settings on each call, so the
            // creator always uses the current setting.
            CatchmentCreator.AutoAssignCatchmentsAfterCreating = m_extension.Options.ProjectSettings.AutoAssignCatchmentsAfterCreating;
            CatchmentCreator.CreateCatchment(geometry, parameters);
        }

        /// <summary>
        /// Used while building a new catchment feature: when the parameters carry a parent area
        /// description, its row's non-standard fields are copied into the buffer; otherwise the
        /// buffer is left unchanged.
        /// </summary>
        protected void CopyNonStandardFieldValuesToCatchmentIfParentAreaExists(IFeatureBuffer featureBuffer, ISimpleParametersDictionary parameters)
        {
            // Check if we have PARENT_AREA_DESCRIPTION in parameters
            if (parameters.ContainsKey(PARENT_AREA_DESCRIPTION))
            {
                // The "as" cast means a value of any other type under this key is ignored instead
                // of throwing.
                var parentArea = parameters[PARENT_AREA_DESCRIPTION] as IRunoffAreaDescription;
                if (parentArea != null)
                {
                    var copier = new NotStandardFieldCopier();
                    copier.CopyNonStandardFieldValues(parentArea.Row, featureBuffer);
                }
            }
        }

        #endregion Catchment Creation Methods

        #region Deleting Methods

        /// <summary>
        /// Deletes the named catchment features by OID, runs the per-ID DeleteCatchment hook, then
        /// marks connection table rows that reference the deleted IDs as unassigned; a null or
        /// empty list does nothing, and any failure is rethrown as FogCatchmentException.
        /// </summary>
        public virtual void DeleteCatchments(IFogGroupObjectNamesList names)
        {
            try
            {
                if (names == null
                    || names.Count == 0)
                {
                    return;
                }

                // Refreshes m_connectionTableElement, which decides below whether connection rows
                // are touched at all.
                InitDatabaseMembers();

                // Get the catchment feature class
                IFogElement catchmentElement = Structure[names.ListGroup.GroupName];

                // Complete the names
                names.CompleteNames(true, true);

                // Construct the query
                string query = FogQueryConstructor.OidInList(catchmentElement,
                                                             from objName in names
                                                             select objName.OID);

                // Delete the features
                IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, query);
                // The OID list was built after CompleteNames so every name carries the OID this
                // filter relies on.
                GdbUtils.ClearFeatureClass(catchmentElement.ESRIFeatureClass, queryFilter);
                // The filter is a COM object and is released explicitly once the deletion has used
                // it.
                CommonUtils.ReleaseComObject(queryFilter);

                // Remove the records from the catchment table
                foreach (IFOGObjectName name in names)
                {
                    // Per-ID hook run after the features are gone; the base implementation is
                    // empty.
                    DeleteCatchment(name.ID);
                }

                {
                    // Delete the associated connection table rows
                    if (m_connectionTableElement != null
                        && names.Any())
                    {
                        // Filter selecting connection table rows whose CATCHMENT_ID is one of the
                        // deleted catchment IDs.
                        string connectionTableQuery = FogQueryConstructor.IdFieldInList(m_connectionTableElement,
                                                                            StructureConstants.ConnectionTable.CATCHMENT_ID,
                                                                            from objName in names
                                                                            select objName.ID);
                        IFogConnectionTableRowCollection rowCollection = GetConnectionTableRows(connectionTableQuery);

                        foreach (IFogConnectionTableRow r in rowCollection)
                        {
                            // Rows are only flagged unassigned and written back here; removing
                            // them entirely is the job of OnAfterCatchmentsDeleted.
                            r.Assigned = false;
                        }

                        SetConnectionTableRows(rowCollection, connectionTableQuery);
                    }
                }
            }
            catch (Exception ex)
            {
                // Wraps any failure, including one raised by the connection table update, so
                // callers see a single exception type with the original as inner exception.
                throw new FogCatchmentException(FOG.Common.Properties.Resources.CANT_DELETE_CATCHMENT, ex);
            }
        }

        /// <summary>
        /// Removes every connection table row whose catchment ID matches a deleted name; does
        /// nothing when the list is null or empty or the structure has no connection table.
        /// </summary>
        public virtual void OnAfterCatchmentsDeleted(IFogGroupObjectNamesList deletedNames)
        {
            try
            {
                if (deletedNames != null
                    && deletedNames.Count > 0)
                {
                    InitDatabaseMembers();

                    if (m_connectionTableElement != null)
                    {
                        deletedNames.CompleteNames(false, true);

                        // Scans the whole connection table with an update cursor and tests each
                        // row's catchment ID against the name list, so the cost grows with the
                        // table size, not with the number of deleted names.
                        using (var cursor = FOGCursor.MakeUpdateCursor(m_connectionTableElement.ESRITable))
                        {
                            int subBasinIDIndex = m_connectionTableElement.Fields.FindESRIIndex(StructureConstants.ConnectionTable.CATCHMENT_ID);

                            string catchmentID;
                            foreach (IRow row in cursor.Rows)
                            {
                                catchmentID = (string)GdbUtils.GetRowValue(row, subBasinIDIndex);
                                if (deletedNames.Get(catchmentID) != null)
                                {
                                    // Deletes the row under the cursor; rows whose ID is not in
                                    // the list are left untouched.
                                    cursor.DeleteCurrent();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new FogCatchmentException(FOG.Common.Properties.Resources.ERROR_DELETING_AFTER_CATCHMENTS, ex);
            }
        }

        /// <summary>
        /// Per-catchment hook called by DeleteCatchments with each deleted ID; empty in the base
        /// class.
        /// </summary>
        protected virtual void DeleteCatchment(string catchmentID)
        {
        }

        #endregion Deleting Methods

        #region ErrorChecking

        /// <summary>
        /// Excluded from XML serialization of the engine.
        /// </summary>
        [XmlIgnore]
        public IFogCatchmentErrorChecker ErrorChecking { get; protected set; }

        #endregion ErrorChecking

        #region Merging Methods

        /// <summary>
        /// Delegates to the editor's merger, so CatchmentEditor and its Merger must be set.
        /// </summary>
        public bool CanMergeSelectedFeatures
        {
            get
            {
                return CatchmentEditor.Merger.CanMergeSelectedFeatures;
            }
        }

        public void MergeSelectedCatchments()
        {
            CatchmentEditor.Merger.MergeSelectedAreas();
        }

        #endregion Merging Methods

        #region Splitting Methods

        /// <summary>
        /// Same rule as CanCreateCatchment: splitting needs a first area type in the selected group
        /// whose element is a feature class with a map layer.
        /// </summary>
        public virtual bool CanSplitFeatures
        {
            get
            {
                IFogRunoffSourceAreaType currentAreaType = Structure.RunoffAreaTypes.FirstOrDefaultItemInSelectedGroup;
                if (currentAreaType != null)
                {
                    IFogElement catchmentElement = currentAreaType.Element;
                    return catchmentElement != null
                        && catchmentElement.IsFeatureClass
                        && catchmentElement.ESRIFeatureLayer != null;
                }
                return false;
            }
        }

        /// <summary>
        /// Runs the abstract split for the first item of the selected area-type group inside one
        /// workspace edit operation.
        /// </summary>
        public void SplitCatchments(IPolycurve splittingGeometry)
        {
            FogWorkspaceEditingOperation fogEditor = FogWorkspaceEditingOperation.Create(Structure.Workspace);
            try
            {
                fogEditor.StartEditing();
                IFogRunoffSourceAreaType areaType = Structure.RunoffAreaTypes.FirstItemInSelectedGroup;

                Dictionary<string, string[]> catchmentElementWithIDs = SplitCatchments(areaType, splittingGeometry);

                // Editing is stopped before the success hook runs, so the hook sees committed
                // results; if the split or the stop throws, the edit is aborted, the exception
                // rethrown and the hook never called.
                fogEditor.StopEditing(FOG.Common.Properties.Resources.SPLIT_AREA);

                OnSplitCatchmentsSucceeded(areaType, catchmentElementWithIDs);
            }
            catch (Exception)
            {
                fogEditor.AbortEditing();
                throw;
            }
        }

        /// <summary>
        /// Performs the actual split; its returned dictionary is handed unchanged to
        /// OnSplitCatchmentsSucceeded.
        /// </summary>
        protected abstract Dictionary<string, string[]> SplitCatchments(IFogRunoffSourceAreaType areaType, IPolycurve splittingGeometry);

        /// <summary>
        /// Called only after a split has been committed; empty in the base class.
        /// </summary>
        protected virtual void OnSplitCatchmentsSucceeded(IFogRunoffSourceAreaType areaType, Dictionary<string, string[]> catchmentElementWithIDs)
        { 
        }

        #endregion Splitting Methods

        #region Auto-assign methods

        public abstract void AutomaticAssign();

        #region ThiessenPolygonsAssignContext Class

        /// <summary>
        /// Groups the current catchment, a connection table row collection and a catchment list for
        /// derived assignment code; it holds state only and has no behaviour.
        /// </summary>
        protected class ThiessenPolygonsAssignContext
        {
            public FogCatchmentDescription CurrentCatchment { get; set; }
            public IFogConnectionTableRowCollection ConnectionTableRowCollection { get; set; }
            public IList<FogCatchmentDescription> CatchmentsCollection { get; set; }
        }

        /// <summary>
        /// Returns the distinct, non-null ID values of all features in the element's feature class,
        /// read with a cursor limited to the ID field.
        /// </summary>
        protected static HashSet<string> CollectExistingCatchmentNames(IFogElement catchmentElement)
        {
            HashSet<string> existingCatchmentNames = new HashSet<string>();

            IFogField idField = catchmentElement.Fields.IDField;

            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                                            FOGCursor.MakeFieldsList(catchmentElement, true, false, idField.FOGName),
                                            string.Empty);
            // The where clause is set after the filter is built and replaces any clause given to
            // CreateQueryFilter, so rows with a null ID are never read.
            queryFilter.WhereClause = string.Format("{0} IS NOT NULL", idField.ESRIName);
            using (var cursor = FOGCursor.MakeSearchCursor(catchmentElement.ESRIFeatureClass, queryFilter))
            {
                foreach (IRow row in cursor.Rows)
                {
                    string name = (string)GdbUtils.GetRowValue(row, idField.ESRIIndex);
                    if (!existingCatchmentNames.Contains(name))
                    {
                        existingCatchmentNames.Add(name);
                    }
                }
            }
            // Released only after the cursor's using block has finished with the filter.
            CommonUtils.ReleaseComObject(queryFilter);
            return existingCatchmentNames;
        }

        #endregion ThiessenPolygonsAssignContext Class

        #endregion Auto-assign methods

        #region Parameters of Creation
        /// <summary>
        /// Base returns an empty dictionary for any feature; derived engines add their own keys.
        /// </summary>
        public virtual ISimpleParametersDictionary GetCatchmentParameters(IFeature catchmentFeature)
        {
            var parameters = new SimpleParametersDictionary();
            return parameters;
        }

        /// <summary>
        /// Puts the buffer's CATCHMENT_ID value under the same key; needs m_catchmentElement set by
        /// InitDatabaseMembers, otherwise it throws.
        /// </summary>
        protected virtual ISimpleParametersDictionary GetCatchmentParameters(IFeatureBuffer catchment)
        {
            var parameters = new SimpleParametersDictionary();
            parameters[StructureConstants.Catchments.CATCHMENT_ID] = GdbUtils.GetRowValue(catchment, m_catchmentElement.Fields.FindESRIIndex(StructureConstants.Catchments.CATCHMENT_ID));
            return parameters;
        }

        #endregion Parameters of Creation

        #region Map Management Methods

        /// <summary>
        /// Shows or hides catchment layers for the selected area type, either by toggling whole
        /// layers or by editing each layer's definition expression on the catchment type field.
        /// </summary>
        public void UpdateCatchmentLayerVisibility()
        {
            IFogConnectableAreaTypesCollection allAreaTypesGroups = Structure.RunoffAreaTypes;

            // we should not care about visibility until there is more than a one group
            // also we should not care of this case when all layers are hided
            if(allAreaTypesGroups.Count == 0 
                || (allAreaTypesGroups.SelectedGroup == null)
                || ((allAreaTypesGroups.Count == 1)
                   && (allAreaTypesGroups.SelectedGroupContent.Count() == 1)))
            {
                return;
            }

            IFogElement currentElement = null;
            // The explicitly selected area type wins; otherwise the first type in the selected
            // group is used.
            IFogRunoffSourceAreaType currentAreaType = allAreaTypesGroups.SelectedItem ?? allAreaTypesGroups.FirstOrDefaultItemInSelectedGroup;
            if (ShowCatchmentOfSelectedTypeOnly
                && (currentAreaType != null))
            {
                currentElement = currentAreaType.Element;
            }

            // Several area types can name the same element, so each element name is processed
            // once.
            HashSet<string> processedElements = new HashSet<string>();
            foreach (string name in allAreaTypesGroups.ConnectableAreaElementNames)
            {
                if (!processedElements.Contains(name))
                {
                    processedElements.Add(name);

                    IFogElement catchmentElement = Structure[name];
                    if (catchmentElement == null)
                    {
                        // Every connectable area element name must resolve to a structure element;
                        // otherwise a plain Exception stops the update part-way, leaving earlier
                        // layers already changed.
                        throw new Exception(string.Format("No element corresponds to name {0}", name));
                    }
                
                    // True when no current element is chosen (all layers count as current) or this
                    // element is the current one.
                    bool isCurrentTypeElement = currentElement == null || catchmentElement.FOGName == currentElement.FOGName;
                    // True only when a current element exists and this is it; used to decide
                    // whether to apply the type filter.
                    bool currentTypeOnly = currentElement != null && catchmentElement.FOGName == currentElement.FOGName;

                    int catchmentTypeIndex = catchmentElement.Fields.FindESRIIndex(CATCHMENT_TYPE_FOG_FIELD_NAME);
                    IFeatureLayer catchmentFeatureLayer = catchmentElement.ESRIFeatureLayer;
                    // Elements without a catchment type field, while filtering by type, are
                    // handled by hiding every layer except the current one.
                    if (catchmentTypeIndex < 0 && catchmentFeatureLayer != null && ShowCatchmentOfSelectedTypeOnly)
                    {
                        catchmentFeatureLayer.Visible = isCurrentTypeElement;
                    }
                    else
                    {
                        string escriCatchmentTypeName = catchmentElement.Fields.FindESRIName(CATCHMENT_TYPE_FOG_FIELD_NAME);
                        // Prefix of the type clause; for an ESRI field named CTYPE it is ("CTYPE"=
                        // and it is used both to find an existing clause and to build a new one.
                        string catchmentTypeFilter = string.Format("(\"{0}\"=", escriCatchmentTypeName);

                        IFeatureLayerDefinition catchmentFeatureLayerDefinition = catchmentFeatureLayer as IFeatureLayerDefinition;
                        // Layers that don't support definition expressions are skipped entirely,
                        // including the refresh at the end of the loop.
                        if (catchmentFeatureLayerDefinition == null) continue;

                        string definitionExpresssion = catchmentFeatureLayerDefinition.DefinitionExpression;
                        // Equivalent to "not filtering, or this is not the current element": in
                        // both cases any type clause is removed from the expression.
                        if (!ShowCatchmentOfSelectedTypeOnly
                            || (ShowCatchmentOfSelectedTypeOnly && !currentTypeOnly))
                        {
                            if (!string.IsNullOrEmpty(definitionExpresssion))
                            {
                                // Removal runs from the prefix to the first closing parenthesis
                                // after it, plus a following " AND" when present; for ("CTYPE"=3)
                                // AND (X>0), startIndex is 0 and endIndex is 10, andKeyIndex is
                                // also 10, so 15 characters are removed, leaving " (X>0)".
                                int startIndex = definitionExpresssion.IndexOf(catchmentTypeFilter, StringComparison.Ordinal);
                                if (startIndex >= 0)
                                {
                                    int endIndex = definitionExpresssion.IndexOf(")", startIndex, StringComparison.Ordinal);
                                    int andKeyIndex = definitionExpresssion.IndexOf(") AND", startIndex, StringComparison.Ordinal);
                                    if (endIndex >= 0)
                                    {
                                        int endLength = ")".Length;
                                        if (endIndex == andKeyIndex)
                                        {
                                            endLength = ") AND".Length;
                                        }

                                        definitionExpresssion = definitionExpresssion.Remove(startIndex, (endIndex + endLength) - startIndex);
                                        catchmentFeatureLayerDefinition.DefinitionExpression = definitionExpresssion;
                                    }
                                }
                            }

                            // While filtering, non-current layers are hidden; without filtering
                            // every layer is shown again.
                            if (catchmentFeatureLayer != null)
                            {
                                if (ShowCatchmentOfSelectedTypeOnly && !currentTypeOnly)
                                {
                                    catchmentFeatureLayer.Visible = false;
                                }
                                else if (!ShowCatchmentOfSelectedTypeOnly)
                                {
                                    catchmentFeatureLayer.Visible = true;
                                }
                            }
                        }
                        else if (ShowCatchmentOfSelectedTypeOnly && currentAreaType != null)
                        {
                            // Overwrites the whole definition expression with the type clause
                            // alone, e.g. ("CTYPE"=3) for catchment type 3, and makes the layer
                            // visible.
                            definitionExpresssion = catchmentTypeFilter + currentAreaType.CatchmentType + ")";
                            catchmentFeatureLayerDefinition.DefinitionExpression = definitionExpresssion;
                            if (catchmentFeatureLayer != null)
                            {
                                catchmentFeatureLayer.Visible = true;
                            }
                        }
                    }

                    // Redraws the processed layer and refreshes its entry in the table of contents
                    // so visibility changes show at once.
                    m_appContext.DefaultMapContext.Refresh(catchmentFeatureLayer, true);
                    m_appContext.DefaultMapContext.RefreshTocSelectionView(catchmentFeatureLayer);
                }
            }
        }

        /// <summary>
        /// Hook for showing a single catchment feature; empty in the base class.
        /// </summary>
        public virtual void ShowCatchment(string elementName, int oid, bool modal)
        {
        }

        #endregion Map Management Methods

        #region Disjoint Catchment Methods

        /// <summary>
        /// Same as CreateCatchment but through the editor's disjoint creator, and it redraws the
        /// whole map afterwards.
        /// </summary>
        public void CreatDisjointCatchment(IGeometry geometry)
        {
            CatchmentEditor.DisjointCreator.AutoAssignCatchmentsAfterCreating = m_extension.Options.ProjectSettings.AutoAssignCatchmentsAfterCreating;
            CatchmentEditor.DisjointCreator.CreateDisjointCatchment(geometry);
            m_appContext.DefaultMapContext.Refresh();
        }

        #endregion Disjoint Catchment Methods

        #region Creating Connectoin Points

        #region Methods

        /// <summary>
        /// Hook for enabling or disabling connection creation requests; empty in the base class.
        /// </summary>
        public virtual void RequestsCreateConnectionEnabled(bool enable)
        { 
            
        }

        /// <summary>
        /// Builds connection points with default parameters and reports true whatever the
        /// constructor's result is.
        /// </summary>
        public virtual bool CreateConnectionPointsBySelection()
        {
            CreateConnectionPointsBySelection(null);
            return true;
        }

        /// <summary>
        /// Overridable factory so derived engines can supply their own constructor; the base one
        /// receives this engine's structure.
        /// </summary>
        protected virtual FogConnectionPointsConstructor CreateConnectionPointsConstructor()
        {
            return new FogConnectionPointsConstructor() { Structure = Structure };
        }

        /// <summary>
        /// A null parameter set is replaced by the constructor's defaults before construction.
        /// </summary>
        public bool CreateConnectionPointsBySelection(IFogConnectionPointConstructionParameters parameters)
        {
            FogConnectionPointsConstructor constructor = CreateConnectionPointsConstructor();

            return constructor.CreateConnectionPointsBySelection(parameters ?? constructor.CreateDefaultParameters());
        }

        public void CreateConnectionPoint(ESRI.ArcGIS.Geometry.IGeometry geometry, string connectionPointID)
        {
            CreateConnectionPoint(geometry, connectionPointID, null);
        }

        public void CreateConnectionPoint(ESRI.ArcGIS.Geometry.IGeometry geometry, string connectionPointID, IFogConnectionPointConstructionParameters parameters)
        {
            FogConnectionPointsConstructor constructor = CreateConnectionPointsConstructor();

            if (parameters == null)
            {
                parameters = constructor.CreateDefaultParameters();
            }

            constructor.CreateConnectionPoint(geometry, connectionPointID, parameters);
        }

        /// <summary>
        /// Collects every connection point feature whose face ID equals the given ID and deletes
        /// them through DeleteConnectionPoints; returns false for a null ID or when any exception
        /// occurs, which is caught without rethrowing.
        /// </summary>
        public bool DeleteConnectionPoint(string connectionPointID)
        {
            try
            {
                if (connectionPointID != null)
                {
                    IFogGroupObjectNamesList conPointNames = new FogGroupObjectNamesList();
                    IFogElement connectionPointElement = Structure[StructureConstants.ConnectionPoints.ELEMENT_NAME];
                    IFogObjectGroup connectionPintGroup = connectionPointElement.FOGObjectGroup;
                    IFogField idField = connectionPointElement.Fields.FaceIDField;
                    // Single quotes in the ID are doubled before being placed in the SQL literal,
                    // so an ID of A'1 becomes 'A''1'.
                    IQueryFilter qf = GdbUtils.CreateQueryFilter("", string.Format("{0}='{1}'", idField.ESRIName, EscapeSqlLiteral(connectionPointID)));

                    using (var cursor = FOGCursor.MakeSearchCursor(connectionPointElement.ESRIFeatureClass, qf))
                    {
                        foreach (IRow row in cursor.Rows)
                        {
                            // One object name is built per matching row, so duplicate IDs on
                            // several features are all deleted.
                            IFOGObjectName conPointName = connectionPintGroup.CreateObjectName(connectionPointID, row.OID);
                            conPointNames.Add(conPointName);
                        }
                    }
                    CommonUtils.ReleaseComObject(qf);

                    return DeleteConnectionPoints(conPointNames);
                }
            }
            catch (Exception)
            { }
            
            return false;
        }

        /// <summary>
        /// Wraps a single name in a list; a null name returns false without touching the database.
        /// </summary>
        public bool DeleteConnectionPoint(IFOGObjectName connectionPointName, IFogConnectionPointConstructionParameters parameters)
        {
            if (connectionPointName != null)
            {
                IFogGroupObjectNamesList names = new FogGroupObjectNamesList { connectionPointName };

                return DeleteConnectionPoints(names, parameters);
            }
            else
            {
                return false;
            }
        }

        public bool DeleteConnectionPoints(IFogGroupObjectNamesList names)
        {
            return DeleteConnectionPoints(names, null);
        }

        /// <summary>
        /// Deletes connection point features by OID, marks connection table rows that reference
        /// their IDs as unassigned, then runs the internal hook; a null list returns true, and any
        /// exception is caught and reported as false.
        /// </summary>
        public bool DeleteConnectionPoints(IFogGroupObjectNamesList names, IFogConnectionPointConstructionParameters parameters)
        {
            try
            {
                if (names == null)
                {
                    return true;
                }

                // Names are completed only when needed, so that both the OIDs for the feature
                // query and the IDs for the connection table query are available.
                if (!names.IsWellDescribed)
                {
                    names.CompleteNames(true, true);
                }

                InitDatabaseMembers();

                if (names.Count > 0)
                {
                    // The feature class is passed as an ITable so the OID query can be built from
                    // its table view.
                    string query = FogQueryConstructor.OidInList((ITable)m_connectionPointFeatureClass, from n in names select n.OID);
                    IQueryFilter cpFilter = GdbUtils.CreateQueryFilter(string.Empty, query);
                    GdbUtils.ClearFeatureClass(m_connectionPointFeatureClass, cpFilter);
                    CommonUtils.ReleaseComObject(cpFilter);
                }

                if (m_connectionTableElement != null
                    && names.Count > 0)
                {
                    string connectionTableQuery = FogQueryConstructor.IdFieldInList(m_connectionTableElement,
                                                                        StructureConstants.ConnectionTable.CONNECTION_POINT_ID,
                                                                        from objName in names
                                                                        select objName.ID);
                    IFogConnectionTableRowCollection rowCollection = GetConnectionTableRows(connectionTableQuery);

                    foreach (IFogConnectionTableRow r in rowCollection)
                    {
                        r.Assigned = false;
                    }

                    SetConnectionTableRows(rowCollection, connectionTableQuery);
                }

                // The derived-engine hook runs when no parameters are given or the parameters ask
                // for customization; otherwise deletion ends here with true, even for an empty
                // list.
                if (parameters == null
                    || parameters.NeedCustomize)
                {
                    return DeleteConnectionPointsInternal(names);
                }
                return true;
            }
            catch (System.Exception)
            { }
            
            return false;
        }

        /// <summary>
        /// Hook for extra cleanup after connection points are deleted; the base class reports
        /// success.
        /// </summary>
        protected virtual bool DeleteConnectionPointsInternal(IFogGroupObjectNamesList conPointNames)
        {
            return true;
        }

        /// <summary>
        /// Mirror of OnAfterCatchmentsDeleted for connection points: deletes every connection table
        /// row whose connection point ID is in the list, and wraps failures in
        /// FogCatchmentException.
        /// </summary>
        public virtual void OnAfterConnectionPointsDeleted(IFogGroupObjectNamesList deletedNames)
        {
            if (deletedNames == null
                || deletedNames.Count == 0)
            {
                return;
            }

            try
            {
                InitDatabaseMembers();

                if (m_connectionTableElement != null)
                {
                    deletedNames.CompleteNames(false, true);

                    using (var cursor = FOGCursor.MakeUpdateCursor(m_connectionTableElement.ESRITable))
                    {
                        int connectionPointIDIndex = m_connectionTableElement.Fields.FindESRIIndex(StructureConstants.ConnectionTable.CONNECTION_POINT_ID);

                        string connectionPointID;
                        foreach (IRow row in cursor.Rows)
                        {
                            connectionPointID = (string)GdbUtils.GetRowValue(row, connectionPointIDIndex);
                            if (deletedNames.Get(connectionPointID) != null)
                            {
                                cursor.DeleteCurrent();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new FogCatchmentException(FOG.Common.Properties.Resources.ERROR_DELETING_AFTER_CONNECTION_POINTS, ex);
            }
        }

        /// <summary>
        /// Moves every connection point whose ID equals the parent feature's face ID onto a copy of
        /// the parent's shape, projected into the connection point layer's spatial reference;
        /// ConnectionPointParent must name a structure element, and any exception yields false.
        /// </summary>
        public virtual bool MoveConnectionPoint(IFeature parentFeature)
        {
            try
            {
                IFogElement parentElement = Structure[ConnectionPointParent];
                string parentID = (string)GdbUtils.GetRowValue(parentFeature, parentElement.Fields.FaceIDField.ESRIIndex);

                IFogElement connectionPointElement = Structure[StructureConstants.ConnectionPoints.ELEMENT_NAME];
                IFogField idField = connectionPointElement.Fields[StructureConstants.ConnectionPoints.CONNECTION_POINT_ID];
                // The field list limits the cursor to OID, ID and shape, the only fields this
                // update needs.
                IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                    FOGCursor.MakeFieldsList(new[] {connectionPointElement.Fields.OIDFieldName, idField.ESRIName, connectionPointElement.Fields.ShapeFieldName}),
                    string.Format("{0}='{1}'", idField.ESRIName, EscapeSqlLiteral(parentID)));

                using (var cursor = FOGCursor.MakeUpdateCursor(connectionPointElement.ESRIFeatureClass, queryFilter))
                {
                    foreach (IFeature feature in cursor.Features)
                    {
                        feature.Shape = GeometryUtils.Project(
                            parentFeature.ShapeCopy,
                            connectionPointElement.ESRISpatialReference);
                        // Each feature is written back through the cursor right after its shape is
                        // replaced.
                        cursor.UpdateCurrent();
                    }
                }
                CommonUtils.ReleaseComObject(queryFilter);

                return true;
            }
            catch (Exception)
            { }
            return false;
        }

        /// <summary>
        /// Doubles single quotes for use inside a SQL string literal and passes null through.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion Methods

        #endregion Creating Connection Points

        #region Calculate Classes

        /// <summary>
        /// Base engines always allow calculation; derived engines can restrict it.
        /// </summary>
        public virtual bool IsAllowCalculate
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Base version only refreshes the cached members and leaves the buffer untouched.
        /// </summary>
        public virtual void Calculate(IRowBuffer catchmentRowBuffer, IFogElement catchmentElement)
        {
            InitDatabaseMembers();

        }

        /// <summary>
        /// Interactive entry: records whether the catchment layer has a selection under
        /// "CatchmentSelection", shows the dialog and calculates only on OK; the base dialog
        /// returns Cancel, so nothing runs unless it is overridden.
        /// </summary>
        public virtual void Calculate()
        {
            try
            {
                InitDatabaseMembers();

                ISimpleParametersDictionary parameters = new FOG.Common.SimpleParametersDictionary();

                bool hasSelection = false;
                if (m_catchmentFeatureLayer != null)
                {
                    hasSelection = CartoUtils.HasNotEmptySelection(m_catchmentFeatureLayer);
                }
                
                parameters.Add("CatchmentSelection", hasSelection);

                if (ShowDialogForCalculate(parameters) == DialogResult.OK)
                {
                    Calculate(parameters);
                }
            }
            catch (OperationAbortedException)
            { }
            catch (Exception ex)
            {
                m_appContext.ShowErrorMessage(ex.ToString());
            }
        }

        protected virtual DialogResult ShowDialogForCalculate(ISimpleParametersDictionary parameters)
        {
            return DialogResult.Cancel;
        }

        /// <summary>
        /// Reads the options from the parameters, walks the catchment features inside one edit,
        /// gathers per-site-layer values and lets the Calculate hook update each feature; a null
        /// dictionary does nothing.
        /// </summary>
        public virtual void Calculate(ISimpleParametersDictionary parameters)
        {
            if (parameters == null)
            {
                return;
            }

            InitDatabaseMembers();

            object parameterValue;
            bool useSelection = false;
            if (parameters.TryGetValue("UseSelection", out parameterValue))
            {
                // Option values are cast directly, so a value of the wrong type throws
                // InvalidCastException.
                useSelection = (bool)parameterValue;
            }

            bool createGraphics = false;
            if (parameters.TryGetValue("CreateGraphics", out parameterValue))
            {
                createGraphics = (bool)parameterValue;
            }

            // Graphics grouping: "none" gives 1 (one element per intersection), "layer" gives 2
            // (one union per site layer), "full" gives 3 (one union overall); a missing or unknown
            // value keeps 2.
            int groupGraphicsType = 2;
            if (parameters.TryGetValue("GroupGraphics", out parameterValue))
            {
                if ((string)parameterValue == "none")
                {
                    groupGraphicsType = 1;
                }
                else if ((string)parameterValue == "layer")
                {
                    groupGraphicsType = 2;
                }
                else if ((string)parameterValue == "full")
                {
                    groupGraphicsType = 3;
                }
            }

            bool deletePreviousGraphics = false;
            if (parameters.TryGetValue("DeletePreviousGraphics", out parameterValue))
            {
                deletePreviousGraphics = (bool)parameterValue;
            }

            // Get a number of objects in progress bar
            int featureCount = (useSelection)
                                   ? CartoUtils.GetSelectedFeatureCount(m_catchmentFeatureLayer)
                                   : GdbUtils.GetFeatureCount(m_catchmentFeatureClass);
            // Nothing to process, so the method returns before an edit is started or old graphics
            // are deleted.
            if (featureCount == 0)
            {
                return;
            }

            // Initialize
            FogWorkspaceEditingOperation fogEditor = FogWorkspaceEditingOperation.Create(Structure.Workspace);

            try
            {
                fogEditor.StartEditing();

                // Destroy previous graphics
                if (deletePreviousGraphics)
                {
                    // Old graphics are removed inside the edit but before any feature is
                    // processed, so they are gone even if no new graphics are made.
                    m_appContext.DefaultMapContext.DeleteAllElements(GRAPHICS_ELEMENT_TYPE);
                }

                // Initialize collection of intersected geometries
                Dictionary<IFogSiteLayer, IList<IGeometry>> intersectionResultStormCatchments = null;
                if (createGraphics)
                {
                    // Only created when graphics are requested; every later access is guarded by
                    // createGraphics.
                    intersectionResultStormCatchments = new Dictionary<IFogSiteLayer, IList<IGeometry>>();
                }

                ISpatialReference calculationSpatialReference = Structure.CalculationSpatialReference;

                // Initialize the progress bar
                m_appContext.ShowProgressBar(FOG.Common.Properties.Resources.CALCULATE_AREAS_PROGRESS, 0, featureCount);

                // The cursor covers either the selected features or all features of the catchment
                // layer, matching the count used for the progress bar.
                using (FOGCursor catchmentCursor = FOGCursor.MakeUpdateCursor(m_catchmentFeatureLayer, null, (useSelection ? CursorOptions.Selected : CursorOptions.All)))
                {
                    foreach (IFeature catchmentFeature in catchmentCursor.Features)
                    {
                        m_appContext.StepProgressBar();
                        // Copy and simplify geometries
                        IGeometry thisCatchmentInCatchmentSR = catchmentFeature.ShapeCopy;
                        GeometryUtils.Simplify(thisCatchmentInCatchmentSR);
                        IGeometry thisCatchmentInCalculationSR = GeometryUtils.Project(catchmentFeature.ShapeCopy, calculationSpatialReference);
                        GeometryUtils.Simplify(thisCatchmentInCalculationSR);

                        // Prepare the result of intersection by site layers to be passed to Calculation function
                        Dictionary<IFogSiteLayer, IList<object>> siteLayerIntersectedParameters = new Dictionary<IFogSiteLayer, IList<object>>();
                        for (int i = 0; i < Structure.RunoffDataset.LayerCount; ++i)
                        {
                            IFogSiteLayer siteLayer = Structure.RunoffDataset.GetLayer(i);
                            if (createGraphics
                                && !intersectionResultStormCatchments.ContainsKey(siteLayer))
                            {
                                intersectionResultStormCatchments.Add(siteLayer, new List<IGeometry>());
                            }

                            // Every site layer gets an entry, even without intersecting features,
                            // so the Calculate hook can rely on each layer being a key.
                            siteLayerIntersectedParameters.Add(siteLayer, new List<object>());

                            IFogElement element = siteLayer.Element;
                            if (element != null && (element.ESRIFeatureClass != null))
                            {
                                IFeatureClass layerFeatureClass = element.ESRIFeatureClass;
                                // The search geometry is projected into the site layer's spatial
                                // reference so the spatial filter matches that layer's features.
                                IGeometry geomCopy = GeometryUtils.Project(GeometryUtils.CreateCopy(thisCatchmentInCatchmentSR), layerFeatureClass);

                                IQueryFilter spatialFilter = GdbUtils.CreateSpatialFilter(geomCopy, layerFeatureClass);

                                using (FOGCursor siteFeatureCursor = FOGCursor.MakeSearchCursor(layerFeatureClass, spatialFilter))
                                {
                                    foreach (IFeature siteFeature in siteFeatureCursor.Features)
                                    {
                                        // Storm features contribute a value per intersected area;
                                        // sanitary features contribute a value per feature without
                                        // intersection; features of any other layer type are
                                        // ignored.
                                        if (siteLayer.LayerType == SiteLayerType.Storm)
                                        {
                                            if (createGraphics)
                                            {
                                                //  Prepare the geometry that will be collected in the list for creating the result graphics:
                                                // Project site geometry to catchment feature geometry
                                                IGeometry siteGeometryAsCatchment = GeometryUtils.Project(siteFeature.ShapeCopy, m_catchmentFeatureClass);
                                                GeometryUtils.Simplify(siteGeometryAsCatchment);

                                                // Intersect project geometries to exclude the outside parts
                                                ITopologicalOperator topoOper = (ITopologicalOperator)thisCatchmentInCatchmentSR;
                                                IGeometry resultGeom = topoOper.Intersect(siteGeometryAsCatchment, esriGeometryDimension.esriGeometry2Dimension);
                                                if (!resultGeom.IsEmpty)
                                                {
                                                    // Add the resulting geometry into collection of all geometries
                                                    intersectionResultStormCatchments[siteLayer].Add(resultGeom);
                                                }
                                            }

                                            // Prepare the geometry that will be passed to calculation function:
                                            // Project site geometry to calculation spatial reference
                                            IGeometry siteGeometryCalculation = GeometryUtils.Project(siteFeature.ShapeCopy, calculationSpatialReference);
                                            GeometryUtils.Simplify(siteGeometryCalculation);

                                            // Intersect this spatial filter
                                            ITopologicalOperator spatialOperator = (ITopologicalOperator)thisCatchmentInCalculationSR;
                                            IGeometry intersectionGeometry = spatialOperator.Intersect(siteGeometryCalculation, esriGeometryDimension.esriGeometry2Dimension);
                                            // Site features whose overlap with the catchment is
                                            // empty in two dimensions add no value.
                                            if (!intersectionGeometry.IsEmpty)
                                            {
                                                object siteIntersectedParameter = GetCalculatedStormValue(siteLayer, siteFeature, intersectionGeometry);
                                                siteLayerIntersectedParameters[siteLayer].Add(siteIntersectedParameter);
                                            }
                                        }
                                        else if (siteLayer.LayerType == SiteLayerType.Sanitary)
                                        {
                                            object siteIntersectedParameter = GetCalculatedSeparateValue(siteLayer, siteFeature);
                                            siteLayerIntersectedParameters[siteLayer].Add(siteIntersectedParameter);
                                        }
                                    }
                                }
                                CommonUtils.ReleaseComObject(spatialFilter);
                                CommonUtils.ReleaseComObject(geomCopy);
                            }
                        }

                        // Call calculation of catchment which is implemented in particular engine
                        if (Calculate(catchmentFeature, thisCatchmentInCalculationSR, siteLayerIntersectedParameters))
                        {
                            // Store result in feature buffer
                            catchmentCursor.UpdateCurrent();
                        }
                    }
                }
                // The progress bar is hidden before the edit stops, and the edit is committed
                // before any graphics are built.
                m_appContext.HideProgressBar();

                // Stop editing
                fogEditor.StopEditing(FOG.Common.Properties.Resources.UNDO_REDO_BASE_CATCHMENT_CALC);

                // Graphics are built after the data edits are committed; any failure here is
                // caught and ignored, so it never rolls the calculation back.
                try
                {
                    if (createGraphics)
                    {
                        // Prepare the collection of graphics
                        List<IElement> graphiceElements = new List<IElement>();

                        // Symbol used only for the single overall union in mode 3.
                        IFillSymbol defaultCatchmentGraphicSymbol = Structure.RunoffDataset.DefaultGraphicSymbol as IFillSymbol;

                        IGeometry groupedCatchmentsGeometry = null;

                        foreach(KeyValuePair<IFogSiteLayer, IList<IGeometry>> intersection in intersectionResultStormCatchments)
                        {
                            IFogSiteLayer currentSiteLayer = intersection.Key;

                            IFillSymbol currentSiteSymbol = null;
                            // Only storm site layers supply a symbol; in modes 1 and 2 layers
                            // without one produce no element.
                            if (currentSiteLayer is IFogStormSiteLayer)
                            {
                                currentSiteSymbol = currentSiteLayer.GraphicSymbol as IFillSymbol;
                            }
                            
                            IGeometry groupedCurrentSiteGeometry = null;
                            
                            // Project geometry from CS of catchments to CS of map
                            foreach (IGeometry geom in intersection.Value)
                            {
                                if (groupGraphicsType == 1)
                                {
                                    if (currentSiteSymbol != null)
                                    {
                                        // Each geometry is projected into the focus map's spatial
                                        // reference before the polygon element is created.
                                        GeometryUtils.Project(geom, m_appContext.FocusMap);
                                        IElement resultElement = GraphicalUtils.CreatePolygonElement(geom, currentSiteSymbol);
                                        ((IElementProperties)resultElement).Type = GRAPHICS_ELEMENT_TYPE;
                                        graphiceElements.Add(resultElement);
                                    }
                                }
                                else if (groupGraphicsType == 2 || groupGraphicsType == 3)
                                {
                                    // Starting from null, each intersection is unioned into one
                                    // geometry per site layer.
                                    groupedCurrentSiteGeometry = GeometryUtils.GetUnion(groupedCurrentSiteGeometry, geom);
                                }
                            }

                            if (groupGraphicsType == 2)
                            {
                                if (groupedCurrentSiteGeometry != null && currentSiteSymbol != null)
                                {
                                    GeometryUtils.Project(groupedCurrentSiteGeometry, m_appContext.FocusMap);
                                    IElement resultElement = GraphicalUtils.CreatePolygonElement(groupedCurrentSiteGeometry, currentSiteSymbol);
                                    ((IElementProperties)resultElement).Type = GRAPHICS_ELEMENT_TYPE;
                                    graphiceElements.Add(resultElement);
                                }
                            }
                            else if (groupGraphicsType == 3)
                            {
                                // Mode 3 merges each layer's union into one geometry covering all
                                // site layers.
                                groupedCatchmentsGeometry = GeometryUtils.GetUnion(groupedCatchmentsGeometry, groupedCurrentSiteGeometry);
                            }
                        }

                        if (groupGraphicsType == 3 && groupedCatchmentsGeometry != null && defaultCatchmentGraphicSymbol != null)
                        {
                            GeometryUtils.Project(groupedCatchmentsGeometry, m_appContext.FocusMap);
                            IElement resultElement = GraphicalUtils.CreatePolygonElement(groupedCatchmentsGeometry, defaultCatchmentGraphicSymbol);
                            ((IElementProperties)resultElement).Type = GRAPHICS_ELEMENT_TYPE;
                            ((IElementProperties)resultElement).Name = CommonUtils.CreateGUID();
                            graphiceElements.Add(resultElement);
                        }

                        // Add collection of graphics
                        m_appContext.MxDocument.OperationStack.Do(new FogElementAddingOperation(m_appContext.Application, graphiceElements.ToArray()));
                    }
                    else if (deletePreviousGraphics)
                    {
                        // When graphics were only deleted, the graphics draw phase is refreshed so
                        // they disappear from the view.
                        m_appContext.DefaultMapContext.Refresh(null, esriViewDrawPhase.esriViewGraphics);
                    }
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
                // On a failure during the edit the edit is aborted, the progress bar hidden and
                // the exception rethrown.
                fogEditor.AbortEditing();
                m_appContext.HideProgressBar();
                throw;
            }
        }

        /// <summary>
        /// Returns the value stored for one storm site feature and its intersection with the
        /// catchment in the calculation spatial reference; the base returns null.
        /// </summary>
        protected virtual object GetCalculatedStormValue(IFogSiteLayer siteLayer, IFeature siteFeature, IGeometry intersectedGeometry)
        {
            // Skeleton implementation
            return null;
        }

        /// <summary>
        /// Returns the value stored for one sanitary site feature; the base returns null.
        /// </summary>
        protected virtual object GetCalculatedSeparateValue(IFogSiteLayer siteLayer, IFeature siteFeature)
        {
            // Skeleton implementation
            return null;
        }

        /// <summary>
        /// Receives the feature, its geometry in the calculation spatial reference and the values
        /// per site layer; returning true makes the caller write the feature back.
        /// </summary>
        protected virtual bool Calculate(IFeature catchmentFeature, IGeometry catchmentGeometryForCalculation, IDictionary<IFogSiteLayer, IList<object>> calculatedParameters)
        {
            // Skeleton implementation
            return false;
        }

        #endregion Calculate Classes

        #region Helper Classes

        public IFogManualAssignmentGui CustomManualAssignment { get; protected set; }

        #region Local Methods

        /// <summary>
        /// Both connection row helpers delegate to ConnectionRowDataset; DeleteCatchments and
        /// DeleteConnectionPoints read rows with a query and write them back with the same query.
        /// </summary>
        public IFogConnectionTableRowCollection GetConnectionTableRows(string query)
        {
            return ConnectionRowDataset.GetConnectionTableRows(query);
        }

        public void SetConnectionTableRows(IFogConnectionTableRowCollection rows, string query)
        {
            ConnectionRowDataset.SetConnectionTableRows(rows, query);
        }

        /// <summary>
        /// Hook for building connection geometries; empty in the base class.
        /// </summary>
        public virtual void BuildConnectionGeometries(string caption)
        {
        }

        #endregion Local Methods

        #endregion Helper Classes

        #endregion Implementation of IFogCatchmentEngine

        #region Local Methods

        /// <summary>
        /// For each element name with at least one OID, selects those features in the element's
        /// layer; a null dictionary does nothing, and every name must resolve to an element with a
        /// layer.
        /// </summary>
        protected void AddNewlyCreatedItemsToSelection(IDictionary<string, IList<int>> newlyCreatedOids)
        {
            if (newlyCreatedOids == null)
            {
                return;
            }
            foreach(string elementName in newlyCreatedOids.Keys)
            {
                IList<int> oids = newlyCreatedOids[elementName];
                if (oids.Count > 0)
                {
                    m_appContext.DefaultMapContext.SelectFeatures(Structure[elementName].ESRIFeatureLayer, oids);
                }
            }
        }

        #endregion Local Methods
    }
}
