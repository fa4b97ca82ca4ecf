/*
 * Reacts to editor events on geodatabase rows. Each new or changed row goes through its rule
 * collection, and each deleted row is recorded. Before an edit operation stops, the recorded
 * deletions are processed. Objects that depend on a deleted row are deleted. Rows that reference a
 * deleted ID are either deleted or have that field cleared. Initialize must run before any event
 * arrives: it sets Structure and m_extension, subscribes nine handlers and builds both rule
 * collections. ChangesRegistrator holds the deletions of one operation, and start, abort, stop and
 * the pre-stop step each reset it. Subclasses choose the rules through the two factory methods and
 * can extend the pre-stop step.
 */
namespace FOG.Project.Objects.Synchronization
{
    using ESRI.ArcGIS.Geodatabase;
    using FOG.Common;
    using FOG.Common.ArcGisSystem;
    using FOG.Interfaces;
    using FOG.Project.Objects.Row;
    using FOG.Project.Objects.Synchronization.Rules;
    using FOG.Project.Structure;
    using System;
    using System.Linq;

    public abstract class FogDatasetRowsUpdater : IFogDatasetRowsUpdater, IDisposable, IFogDatasetRowsUpdaterImpl
    {
        /// <summary>
        /// True from OnStartOperation until stop or abort. The pre-stop step does nothing while it
        /// is false.
        /// </summary>
        protected bool m_isOperationBeingProcessed;

        protected IBelnoTra m_extension;

        /// <summary>
        /// Applied to changed rows and also handed to every row update session.
        /// </summary>
        protected FogDatasetRowUpdateRuleCollection m_rowUpdateRules;

        /// <summary>
        /// Applied only to newly created rows.
        /// </summary>
        private FogDatasetRowUpdateRuleCollection m_rowCreateRules;

        protected FogDatasetRowsUpdater()
        {
            this.ChangesRegistrator = new FogDatasetChangesRegistrator();
        }

        ~FogDatasetRowsUpdater()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Throws ArgumentNullException for a null project. The factory calls this right after
        /// creating the updater.
        /// </summary>
        public virtual void Initialize(IFogProject project)
        {
            if (project == null)
                throw new ArgumentNullException(nameof(project));
            this.Structure = project.Structure;
            var extension = project.ConfigurationManager.Extension;
            m_extension = extension;
            var eventsDistributor = extension.Editor.EditorEvents;
            eventsDistributor.OnCreateFeature += OnEditorCreateObject;
            eventsDistributor.OnChangeFeature += OnEditorChangeObject;
            eventsDistributor.OnDeleteFeature += OnEditorDeleteObject;
            eventsDistributor.OnStopEditing += OnStopEditing;
            eventsDistributor.OnUndo += OnUndo;
            eventsDistributor.OnStartOperation += OnEditorStartOperation;
            eventsDistributor.OnStopOperation += OnEditorStopOperation;
            eventsDistributor.BeforeStopOperation += BeforeEditorStopOperation;
            eventsDistributor.OnAbortOperation += OnEditorAbortOperation;

            m_rowUpdateRules = CreateExistingRowUpdateRules();
            m_rowCreateRules = CreateNewRowInitializationRules();
        }

        protected IFogStructure Structure { get; private set; }

        /// <summary>
        /// Rules run in list order on the same row. Each one runs only if IsApplicableTo accepts
        /// it, so a later rule sees values written by an earlier one.
        /// </summary>
        protected virtual FogDatasetRowUpdateRuleCollection CreateExistingRowUpdateRules()
        {
            return new FogDatasetRowUpdateRuleCollection
            {
                new UpdateManholeCoordinatesRule(),
                new UpdatePipeLengthRule(),
                new UpdateConnectionPointPositionRule(),
                new UpdateFogObjectGeometryRule(),
                new MoveAssociatedFogObjectsRule(),
                new UpdatePipeSlopeRule()
            };
        }

        /// <summary>
        /// Only these two rules initialize a new row, while a changed row gets all six update
        /// rules.
        /// </summary>
        protected virtual FogDatasetRowUpdateRuleCollection CreateNewRowInitializationRules()
        {
            return new FogDatasetRowUpdateRuleCollection
            {
                new UpdateManholeCoordinatesRule(),
                new UpdatePipeLengthRule()
            };
        }

        protected FogDatasetChangesRegistrator ChangesRegistrator { get; private set; }

        private void OnStopEditing(bool save)
        {
        }

        private void OnUndo()
        {
        }

        /// <summary>
        /// A feature buffer and a feature class are passed on as a row buffer and a table.
        /// </summary>
        public void OnCreatingFeature(IFeatureBuffer featureBuffer, IFeatureClass featureClass)
        {
            OnCreatingRow(featureBuffer, (ITable)featureClass);
        }

        public void OnChangingFeature(IFeature feature)
        {
            OnChangingRow(feature);
        }

        public void OnDeletingFeature(IFeature feature)
        {
            OnDeletingRow(feature);
        }

        public void OnCreatingRow(IRowBuffer rowBuffer, ITable table)
        {
            // A row is handled only if its dataset name maps to an element and GdbUtils.Equals
            // matches the table to that element's ESRITable. Any other table is ignored.
            IFogElement element = Structure.GetElementByDatabaseName(((IDataset)table).Name);
            if (element == null || !GdbUtils.Equals(table, element.ESRITable))
                return;

            foreach (var rule in m_rowCreateRules)
            {
                if (rule.IsApplicableTo(rowBuffer, element))
                    rule.Apply(rowBuffer, element);
            }
        }

        public void OnChangingRow(IRow row)
        {
            // A null row is ignored here. The create and delete paths have no such check.
            if (row == null)
                return;
            IFogElement element = Structure.GetElementByDatabaseName(((IDataset)row.Table).Name);
            if (element == null || !GdbUtils.Equals(row.Table, element.ESRITable))
                return;

            foreach (var rule in m_rowUpdateRules)
            {
                if (rule.IsApplicableTo(row, element))
                    rule.Apply(row, element);
            }
        }

        public virtual void OnDeletingRow(IRow row)
        {
            IFogElement element = Structure.GetElementByDatabaseName(((IDataset)row.Table).Name);
            if (element == null || !GdbUtils.Equals(row.Table, element.ESRITable))
                return;

            // The OID is always recorded. The ID is read only when the element names an ID field;
            // otherwise it stays null.
            IFogRowName name = new FogRowName(element)
            {
                OID = row.OID,
                ID = !string.IsNullOrEmpty(element.Fields.IDFieldName)
                    ? element.GetRowValue<string>(row, element.Fields.IDFieldName)
                    : null
            };

            // Only records the deletion; dependent objects and references are handled later in the
            // pre-stop step.
            ChangesRegistrator.RegisterDeleted(name);
        }

        public IFogDatasetRowUpdateSession CreateRowUpdateSession()
        {
            // The session gets the update rules, not the create rules.
            return new FogDatasetRowUpdateSesion(Structure, m_rowUpdateRules);
        }

        /// <summary>
        /// The editor object serves as both the row buffer and the source of its table.
        /// </summary>
        private void OnEditorCreateObject(IObject obj)
        {
            OnCreatingRow(obj, obj.Table);
        }

        private void OnEditorChangeObject(IObject obj)
        {
            OnChangingRow(obj);
        }

        private void OnEditorDeleteObject(IObject obj)
        {
            OnDeletingRow(obj);
        }

        /// <summary>
        /// Reset drops anything left from an earlier operation, so only deletions made inside this
        /// operation are processed.
        /// </summary>
        protected void OnEditorStartOperation()
        {
            m_isOperationBeingProcessed = true;
            ChangesRegistrator.Reset();
        }

        protected void OnEditorAbortOperation()
        {
            m_isOperationBeingProcessed = false;
            ChangesRegistrator.Reset();
        }

        /// <summary>
        /// Errors in cleanup are shown to the user, owned by the project's window, and not
        /// rethrown. The registrator is reset either way.
        /// </summary>
        private void BeforeEditorStopOperation()
        {
            if (!m_isOperationBeingProcessed)
                return;
            try
            {
                DoBeforeEditorStopOperation();
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(Structure.Project.OwnerHWnd, ex);
            }
            ChangesRegistrator.Reset();
        }

        /// <summary>
        /// An override that does not call the base skips both deletion steps.
        /// </summary>
        protected virtual void DoBeforeEditorStopOperation()
        {
            DeleteDependentObjects();
            DeleteReferencesTargetingAtDeletedObjects();
        }

        /// <summary>
        /// Only deleted rows of feature-class elements with an object group count. For each such
        /// element, its deleted names become group names and the group returns all names that
        /// depend on them. The deleted names are then added as well. Each group in the combined
        /// selection then deletes its listed objects through DeleteObjectsWithoutAssociation.
        /// </summary>
        private void DeleteDependentObjects()
        {
            IFogRowNameCollection deletedNames = ChangesRegistrator.DeletedNames;
            if (!deletedNames.Elements.Any())
                return;
            IFOGObjectNameSelection totalNames = null;
            foreach (IFogElement element in deletedNames.Elements)
            {
                if (element.IsFeatureClass && element.FogObjectGroup != null)
                {
                    var namesUnderElement = deletedNames.GetAllFromGroup(element);
                    if (namesUnderElement.Any())
                    {
                        var groupNames = namesUnderElement.ToObjectGroupNames();
                        IFOGObjectNameSelection namesForDeletion = element.FogObjectGroup.GetAllDependentNames(groupNames, true);
                        // The first group's selection becomes the accumulator, and later
                        // selections are merged into it with Include.
                        if (totalNames == null)
                            totalNames = namesForDeletion;
                        else totalNames.Include(namesForDeletion);

                        totalNames.Add(groupNames);
                    }
                }
            }

            if (totalNames != null)
            {
                foreach (string groupName in totalNames.GroupNames)
                {
                    IFogGroupObjectNamesList names = totalNames.GetAllFromGroup(groupName);
                    // Remove all dependant object.
                    Structure.ObjectGroupFactory.GetGroup(groupName).DeleteObjectsWithoutAssociation(names);
                }
            }
        }

        /// <summary>
        /// For each deleted feature-class element with an object group, this walks the
        /// relationships that start at its ID field. For example, with deleted IDs "A" and "B" and
        /// a destination field F, destination rows whose F is "A" or "B" are deleted or have F
        /// cleared, depending on the relationship's strategy.
        /// </summary>
        private void DeleteReferencesTargetingAtDeletedObjects()
        {
            IFogRowNameCollection deletedNames = ChangesRegistrator.DeletedNames;
            if (!deletedNames.Elements.Any())
                return; // Nothing was deleted.

            foreach (IFogElement element in deletedNames.Elements)
            {
                if (!element.IsFeatureClass || element.FogObjectGroup == null)
                    continue;

                var namesUnderElements = deletedNames.GetAllFromGroup(element);
                if (!namesUnderElements.Any())
                    continue;

                IFogField idField = element.Fields.IDField;
                // Built at most once per element and only when some relationship needs it. It may
                // contain null IDs when the element has no ID field name.
                string[] deletedNamesArr = null;

                foreach (IFogRelationship dependency in idField.DestinationRelationships)
                {
                    if (!(dependency.DestinationElement is IFogElement destination))
                        continue;

                    string secondaryFieldName = dependency.DestinationFieldName;
                    // Relationships that end on the destination's own ID field are skipped.
                    if (secondaryFieldName == destination.Fields.IDFieldName)
                        continue;

                    if (deletedNamesArr == null)
                        deletedNamesArr = namesUnderElements.Select(name => name.ID).ToArray();

                    // RemoveDestination removes the referencing rows. Every other strategy sets
                    // the referencing field to null and keeps the row.
                    if (dependency.OnOriginDeletedAction == RelationshipSynchronizationStrategy.RemoveDestination)
                    {
                        DeleteReferencedRowsForElement(destination, secondaryFieldName, deletedNamesArr);
                    }
                    else
                    {
                        RemoveReferencesForElement(destination, secondaryFieldName, deletedNamesArr);
                    }
                }
            }
        }

        private void RemoveReferencesForElement(IFogElement element, string secondaryFieldName, string[] namesOfDeletedObjects)
        {
            // The filter fetches only the needed fields of the matching rows. Each row gets the
            // field set to null and is written back through UpdateCurrent.
            string query = FogQueryConstructor.IdFieldInList(element, secondaryFieldName, namesOfDeletedObjects);
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(element, true, false, secondaryFieldName), query);
            using (var cursor = FOGCursor.MakeUpdateCursor(element.ESRITable, queryFilter))
            {
                foreach (IRow row in cursor.Rows)
                {
                    element.SetRowValue(row, secondaryFieldName, null);
                    cursor.UpdateCurrent();
                }
            }
        }

        private void DeleteReferencedRowsForElement(IFogElement element, string secondaryFieldName, string[] namesOfDeletedObjects)
        {
            string query = FogQueryConstructor.IdFieldInList(element, secondaryFieldName, namesOfDeletedObjects);
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(element, true, false, secondaryFieldName), query);
            // All matching rows are deleted in one call, without loading them one by one.
            element.ESRITable.DeleteSearchedRows(queryFilter);
        }

        protected virtual void OnEditorStopOperation()
        {
            m_isOperationBeingProcessed = false;

            ChangesRegistrator.Reset();
        }

        protected string GetFreeObjectName(IFogElement element, string prefix)
        {
            return element.GetNewUniqueId(prefix);
        }

        public abstract void MovingNetworkElementsStarted();

        public abstract void MovingNetworkElementsFinished();

        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Detaches all nine editor handlers and releases the registrator and the extension. No
        /// Disposed flag guards these steps.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                GC.SuppressFinalize(this);

                if (m_extension != null)
                {
                    IFogEditorEvents eventsDistributor = m_extension.Editor.EditorEvents;
                    if (eventsDistributor != null)
                    {
                        eventsDistributor.OnCreateFeature -= OnEditorCreateObject;
                        eventsDistributor.OnChangeFeature -= OnEditorChangeObject;
                        eventsDistributor.OnDeleteFeature -= OnEditorDeleteObject;
                        eventsDistributor.OnStopEditing -= OnStopEditing;
                        eventsDistributor.OnUndo -= OnUndo;
                        eventsDistributor.OnStartOperation -= OnEditorStartOperation;
                        eventsDistributor.OnStopOperation -= OnEditorStopOperation;
                        eventsDistributor.BeforeStopOperation -= BeforeEditorStopOperation;
                        eventsDistributor.OnAbortOperation -= OnEditorAbortOperation;
                    }
                }

                ChangesRegistrator.Reset();
                ChangesRegistrator = null;
                m_extension = null;
            }
        }
    }
}
