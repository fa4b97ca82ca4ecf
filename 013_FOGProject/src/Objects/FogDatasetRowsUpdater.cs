/*
 * Keeps geodatabase row attributes in step with their geometry, and with the in-memory FOG
 * objects, while the editor is active. Initialize hooks editor events. Each create, change and
 * delete notification is matched to a structure element by table name and then routed to updates
 * such as pipe length and slope, manhole coordinates, catchment area and the geometry of child
 * objects. Deletions are only recorded in ChangesRegistrator during an edit operation; just before
 * the operation stops, objects that depend on the deleted rows are deleted. The registrator is
 * cleared at start, stop and abort, and Initialize must run before any handler because the
 * handlers read Structure and m_extension.
 */
using System;
using System.Linq;
using System.Diagnostics;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

namespace FOG.Project.Objects
{
    /// <summary>
    /// Subclasses extend it through the virtual OnCreatingRow, OnChangingRow, OnDeletingRow,
    /// CalculatePipeAttributes, CalculateManholeCoordinates and DoBeforeEditorStopOperation. The
    /// finalizer path does nothing, so editor events are unsubscribed only through Dispose().
    /// </summary>
    public abstract class FogDatasetRowsUpdater : IFogDatasetRowsUpdater, IDisposable
    {
        /// <summary>
        /// Field name looked up on catchment elements; if the element has no such field (index -1),
        /// no area calculation is done.
        /// </summary>
        private const string CATCHMENT_TOTAL_AREA_FIELD = "TotalArea";

        #region Private variables

        /// <summary>
        /// True between an editor StartOperation and the matching StopOperation or AbortOperation;
        /// BeforeEditorStopOperation does nothing while it is false.
        /// </summary>
        protected bool m_isOperationBeingProcessed;

        /// <summary>
        /// Set by Initialize and cleared by Dispose; it supplies the editor events, the project
        /// options used for rounding and the repository used by GetFreeObjectName.
        /// </summary>
        protected IBelnoTra m_extension;

        #endregion Private variables

        #region Constructor, destructor

        protected FogDatasetRowsUpdater()
        {
            // Created once per instance; Dispose sets it to null, so no handler may run after
            // disposal.
            ChangesRegistrator = new FogDatasetChangesRegistrator();
        }

        /// <summary>
        /// Dispose(false) does nothing in this class, so finalization neither unsubscribes handlers
        /// nor resets the registrator.
        /// </summary>
        ~FogDatasetRowsUpdater()
        {
            Dispose(false);
        }

        #endregion Constructor, destructor

        /// <summary>
        /// Throws ArgumentNullException for a null project, then subscribes nine editor events;
        /// Dispose(true) removes the same nine.
        /// </summary>
        public virtual void Initialize(IFogProject project)
        {
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }
            Structure = project.Structure;
            var extension = project.ConfigurationManager.Extension;
            m_extension = extension;
            IFogEditorEvents editor = extension.Editor.EditorEvents;
            editor.OnCreateFeature += OnEditorCreateObject;
            editor.OnChangeFeature += OnEditorChangeObject;
            editor.OnDeleteFeature += OnEditorDeleteObject;
            editor.OnStopEditing += OnStopEditing;
            editor.OnUndo += OnUndo;
            editor.OnStartOperation += OnEditorStartOperation;
            editor.OnStopOperation += OnEditorStopOperation;
            editor.BeforeStopOperation += BeforeEditorStopOperation;
            editor.OnAbortOperation += OnEditorAbortOperation;
        }

        /// <summary>
        /// Null until Initialize runs; every row handler resolves elements through it.
        /// </summary>
        protected IFogStructure Structure { get; private set; }

        protected FogDatasetChangesRegistrator ChangesRegistrator { get; private set; }

        void OnStopEditing(bool save)
        {
        }

        void OnUndo()
        {
        }

        /// <summary>
        /// The feature class is passed on as an ITable. Any exception, including one from the cast,
        /// is written to Trace and not rethrown, so the edit itself continues.
        /// </summary>
        public void OnCreatingFeature(IFeatureBuffer featureBuffer, IFeatureClass featureClass)
        {
            try
            {
                OnCreatingRow(featureBuffer, (ITable)featureClass);
            }
            catch (Exception error)
            {
                Trace.WriteLine(error.ToString());
            }
        }

        public void OnChangingFeature(IFeature feature)
        {
            try
            {
                OnChangingRow(feature);
            }
            catch (Exception error)
            {
                Trace.WriteLine(error.ToString());
            }
        }

        public void OnDeletingFeature(IFeature feature)
        {
            try
            {
                OnDeletingRow(feature);
            }
            catch (Exception error)
            {
                Trace.WriteLine(error.ToString());
            }
        }

        /// <summary>
        /// Matches the table to a structure element by dataset name and then also requires
        /// GdbUtils.Equals against the element's table, so a table that only shares the name is
        /// ignored. Exceptions, including the one UpdateCatchmentArea wraps and rethrows, stop here
        /// and go to Trace.
        /// </summary>
        public void OnCreatingRow(IRowBuffer rowBuffer, ITable table)
        {
            try
            {
                var rowHolder = Structure.GetElementByDatabaseName(((IDataset)table).Name);
                if ((rowHolder == null) || (!GdbUtils.Equals(table, rowHolder.ESRITable)))
                {
                    return;
                }
                OnCreatingRow(rowBuffer, rowHolder);
            }
            catch (Exception error)
            {
                Trace.WriteLine(error.ToString());
            }
        }

        /// <summary>
        /// Runs for new rows. A new feature buffer has no OID to trigger the unchanged-shape skip,
        /// so manhole and pipe attributes are always computed, and the catchment area follows.
        /// </summary>
        protected virtual void OnCreatingRow(IRowBuffer rowBuffer, IFogElement rowElement)
        {
            // geometry dependent attributes
            UpdateGeometryDependentAttributes(rowBuffer, rowElement);
            UpdateCatchmentArea(rowBuffer, rowElement);
        }

        /// <summary>
        /// Null rows are ignored; otherwise element matching works as in OnCreatingRow, and
        /// exceptions are traced.
        /// </summary>
        public void OnChangingRow(IRow row)
        {
            if (row == null)
            {
                return;
            }
            try
            {
                var rowHolder = Structure.GetElementByDatabaseName(((IDataset)row.Table).Name);
                if ((rowHolder == null) || (!GdbUtils.Equals(row.Table, rowHolder.ESRITable)))
                {
                    return;
                }
                OnChangingRow(row, rowHolder);
            }
            catch (Exception error)
            {
                Trace.WriteLine(error.ToString());
            }
        }

        /// <summary>
        /// Order matters: UpdateGeometryDependentAttributes may write a new LENGTH to a pipe row,
        /// and UpdatePipeSlope, which runs last, reads LENGTH back, so the slope uses the
        /// recomputed length.
        /// </summary>
        protected virtual void OnChangingRow(IRow row, IFogElement rowElement)
        {
            // geometry dependent attributes
            UpdateGeometryDependentAttributes(row, rowElement);
            MoveConnectionPoint(row, rowElement);
            UpdateFogObjectGeometry(row, rowElement);
            UpdateCatchmentArea(row, rowElement);
            MoveAssociatedFogObjects(row, rowElement);

            if (rowElement.FOGName == StructureConstants.Pipes.ELEMENT_NAME)
            {
                UpdatePipeSlope(row, rowElement);
            }
        }

        /// <summary>
        /// Recomputes the slope only when the shape, or one of from level, to level, slope or
        /// length, changed in this edit. Missing level or length values count as 0 before being
        /// passed to Network.CalculateSlopeInFormattedUnits. The result goes to a loaded FOG object
        /// with this OID, if any, and into the row; errors are traced, not rethrown.
        /// </summary>
        private void UpdatePipeSlope(IRow row, IFogElement pipeElement)
        {
            try
            {
                // Rows that do not expose IRowChanges are left untouched.
                var changes = row as IRowChanges;
                if (changes != null)
                {
                    int fromLevelIndex = pipeElement.Fields.FindESRIIndex(StructureConstants.Pipes.FROM_LEVEL);
                    int toLevelIndex = pipeElement.Fields.FindESRIIndex(StructureConstants.Pipes.TO_LEVEL);
                    int slopeIndex = pipeElement.Fields.FindESRIIndex(StructureConstants.Pipes.SLOPE);
                    int lengthIndex = pipeElement.Fields.FindESRIIndex(StructureConstants.Pipes.LENGTH);
                    if (((IFeatureChanges)row).ShapeChanged ||
                        changes.get_ValueChanged(fromLevelIndex) ||
                        changes.get_ValueChanged(toLevelIndex) ||
                        changes.get_ValueChanged(slopeIndex) ||
                        changes.get_ValueChanged(lengthIndex))
                    {
                        var pipeLength = pipeElement.GetNullableRowValue<double>(row, StructureConstants.Pipes.LENGTH) ?? 0;
                        var fromLevel = pipeElement.GetNullableRowValue<double>(row, StructureConstants.Pipes.FROM_LEVEL) ?? 0;
                        var toLevel = pipeElement.GetNullableRowValue<double>(row, StructureConstants.Pipes.TO_LEVEL) ?? 0;

                        var slope = Structure.Network.CalculateSlopeInFormattedUnits(fromLevel, toLevel, pipeLength);

                        // Only objects already loaded in the group are updated; no object is
                        // fetched for this.
                        if (row.HasOID)
                        {
                            var pipe = pipeElement.FOGObjectGroup.FindObjectAmongAlreadyRequested(row.OID);
                            if (pipe != null)
                            {
                                pipe.SetValue(StructureConstants.Pipes.SLOPE, slope);
                            }
                        }

                        GdbUtils.SetRowValue(row, slopeIndex, slope);
                    }
                }
            }
            catch (Exception error)
            {
                Trace.WriteLine(error.ToString());
            }
        }

        /// <summary>
        /// Only records the deleted row's name: its OID, plus its ID when the element has an ID
        /// field (otherwise ID is null). Related objects are removed later by
        /// DeleteDependentObjects, before the operation stops. This method has no try/catch of its
        /// own, so exceptions reach the caller.
        /// </summary>
        public virtual void OnDeletingRow(IRow row)
        {
            var element = Structure.GetElementByDatabaseName(((IDataset)row.Table).Name);
            if ((element == null) || (!GdbUtils.Equals(row.Table, element.ESRITable)))
            {
                return;
            }
            IFogRowName name = new FogRowName(element)
                                   {
                                       OID = row.OID,
                                       ID = (!String.IsNullOrEmpty(element.Fields.IDFieldName))
                                            ? element.GetRowValue<string>(row, element.Fields.IDFieldName)
                                            : null
                                   };
            ChangesRegistrator.RegisterDeleted(name);
        }

        /// <summary>
        /// Handles only manholes and pipes that belong to a feature class and arrive as feature
        /// buffers.
        /// </summary>
        private void UpdateGeometryDependentAttributes(IRowBuffer manholeOrPipeRowBuffer, IFogElement element)
        {
            if ((element.ESRIFeatureClass == null) || (!(manholeOrPipeRowBuffer is IFeatureBuffer)))
            {
                return;
            }

            // An existing feature (OID 0 or more) whose shape is unchanged needs no recalculation;
            // new buffers fall through.
            if ((manholeOrPipeRowBuffer is IFeature) && (((IFeature)manholeOrPipeRowBuffer).OID >= 0) &&
                !((IFeatureChanges)manholeOrPipeRowBuffer).ShapeChanged)
            {
                return;
            }

            if (element.FOGName == StructureConstants.Manholes.ELEMENT_NAME)
            {
                CalculateManholeCoordinates(manholeOrPipeRowBuffer);
            }
            else if (element.FOGName == StructureConstants.Pipes.ELEMENT_NAME)
            {
                if (manholeOrPipeRowBuffer is IFeature)
                {
                    IPolyline originalShape = (IPolyline)((IFeatureChanges)manholeOrPipeRowBuffer).OriginalShape;
                    IPolyline newShape = (IPolyline)((IFeatureBuffer)manholeOrPipeRowBuffer).Shape;

                    // Nothing to compute when both shapes are null.
                    if ((originalShape == null) && (newShape == null))
                    {
                        return;
                    }
                    // The flag is true when the two lengths differ by less than the spatial
                    // reference tolerance, and then the stored length is kept. Example: original
                    // 100.000 and new 100.0005 with tolerance 0.001 differ by 0.0005, so the
                    // method returns; a new length of 100.5 goes on to CalculatePipeAttributes. If
                    // only one shape is null, the flag is false.
                    bool lengthChanged = ((originalShape != null) && (newShape != null) &&
                                          (Math.Abs(originalShape.Length - newShape.Length) <
                                           GeometryUtils.GetSpatialReferenceTolerance(originalShape.SpatialReference)));
                    if (lengthChanged)
                    {
                        return;
                    }
                }

                CalculatePipeAttributes(manholeOrPipeRowBuffer);
            }
        }

        /// <summary>
        /// Measures the pipe in Structure.CalculationSpatialReference rather than the feature's own
        /// reference and rounds to NetworkLevelPrecision decimal places; for example, 12.34567 with
        /// precision 2 becomes 12.35. The value is written to the loaded FOG object, if any, and to
        /// the row buffer.
        /// </summary>
        protected virtual void CalculatePipeAttributes(IRowBuffer pipeRowBuffer)
        {
            var pipeElement = Structure[StructureConstants.Pipes.ELEMENT_NAME];

            IFogObject pipe = null;
            if (pipeRowBuffer is IFeature && ((IFeature)pipeRowBuffer).HasOID)
                pipe = pipeElement.FOGObjectGroup.FindObjectAmongAlreadyRequested(((IFeature)pipeRowBuffer).OID);

            var shape = ((IFeatureBuffer)pipeRowBuffer).Shape;
            // The geometry passed to Project is the one returned by CreateCopy, not the feature's
            // own Shape object.
            var projectedPipeShape = (IPolyline)GeometryUtils.Project(GeometryUtils.CreateCopy(shape), Structure.CalculationSpatialReference);

            double length = Math.Round(projectedPipeShape.Length, m_extension.Options.ProjectSettings.NetworkLevelPrecision);
            if (pipe != null)
            {
                pipe.SetValue(StructureConstants.Pipes.LENGTH, length);
            }
            pipeElement.SetRowValue(pipeRowBuffer, StructureConstants.Pipes.LENGTH, length);
            // The projected geometry is released as a COM object once its length has been read.
            CommonUtils.ReleaseComObject(projectedPipeShape);
        }

        /// <summary>
        /// Stores the manhole's X and Y as measured in Structure.CalculationSpatialReference, on a
        /// loaded FOG object if there is one and in the row buffer, then releases the projected
        /// point.
        /// </summary>
        protected virtual void CalculateManholeCoordinates(IRowBuffer manholeRowBuffer)
        {
            var manholeElement = Structure[StructureConstants.Manholes.ELEMENT_NAME];

            IFogObject man = null;
            if (manholeRowBuffer is IFeature && ((IFeature)manholeRowBuffer).HasOID)
                man = manholeElement.FOGObjectGroup.FindObjectAmongAlreadyRequested(
                    ((IFeature)manholeRowBuffer).OID);

            var shape = ((IFeatureBuffer)manholeRowBuffer).Shape;
            var projectedManholeShape = (IPoint)GeometryUtils.Project(GeometryUtils.CreateCopy(shape),
                                                            Structure.CalculationSpatialReference);

            if (man != null)
            {
                man.SetValue(StructureConstants.Manholes.X_COORD, projectedManholeShape.X);
                man.SetValue(StructureConstants.Manholes.Y_COORD, projectedManholeShape.Y);
            }
            GdbUtils.SetRowValue(manholeRowBuffer,
                                 manholeElement.Fields.FindESRIIndex(StructureConstants.Manholes.X_COORD),
                                 projectedManholeShape.X);
            GdbUtils.SetRowValue(manholeRowBuffer,
                                 manholeElement.Fields.FindESRIIndex(StructureConstants.Manholes.Y_COORD),
                                 projectedManholeShape.Y);
            CommonUtils.ReleaseComObject(projectedManholeShape);
        }

        /// <summary>
        /// Acts only for the element named by Structure.Catchment.ConnectionPointParent; the row is
        /// passed as IFeature, or as null if it is not one.
        /// </summary>
        private void MoveConnectionPoint(IRow parentRow, IFogElement element)
        {
            if (element.FOGName != Structure.Catchment.ConnectionPointParent)
            {
                return;
            }
            Structure.Catchment.MoveConnectionPoint(parentRow as IFeature);
        }
        
        /// <summary>
        /// Refreshes the geometry of an already loaded FOG object after its feature's shape
        /// changed, so the in-memory object matches the edited feature.
        /// </summary>
        private void UpdateFogObjectGeometry(IRow structureRow, IFogElement element)
        {
            if ((element.FOGObjectGroup == null) || (element.ESRIFeatureClass == null))
            {
                return;
            }    

            // This cast relies on the feature-class check above.
            if (!((IFeatureChanges)structureRow).ShapeChanged)
            {
                return;
            }

            IFogObjectGroup group = element.FOGObjectGroup;
            var stuctureObject = group.FindObjectAmongAlreadyRequested(((IFeature) structureRow).OID);
            if (stuctureObject != null)
            {
                stuctureObject.Geometry = GeometryUtils.CreateCopy(((IFeature) structureRow).Shape);
            }
        }

        /// <summary>
        /// Applies to catchment polygons only: the element must have class type CatchmentPoly, a
        /// feature class, a polygon shape, membership in FOGCatchmentElementNames and a TotalArea
        /// field. New buffers are always calculated; existing rows are calculated unless TotalArea
        /// itself was edited in this change, so a directly entered value is kept. Any error is
        /// rethrown wrapped in a new Exception, which the public entry points then trace.
        /// </summary>
        private void UpdateCatchmentArea(IRowBuffer catchmentRowBuffer, IFogElement catchmentElement)
        {
            try
            {
                if ((catchmentElement.ClassType != ObjectClassType.CatchmentPoly) ||
                    (catchmentElement.ESRIFeatureClass == null))
                {
                    return;
                }
                var catchmentFeatureBuffer = (IFeatureBuffer) catchmentRowBuffer;
                if (!(catchmentFeatureBuffer.Shape is IPolygon))
                {
                    return;
                }

                if (Structure.Catchment.FOGCatchmentElementNames.Contains(catchmentElement.FOGName))
                {
                    var totalAreaIndex = catchmentElement.Fields.FindESRIIndex(CATCHMENT_TOTAL_AREA_FIELD);
                    if (totalAreaIndex > -1)
                    {
                        if (!(catchmentRowBuffer is IRow && ((IRowChanges) catchmentRowBuffer).get_ValueChanged(totalAreaIndex)))
                        {
                            Structure.Catchment.Calculate(catchmentRowBuffer, catchmentElement);
                        }
                    }
                }
            }
            catch (Exception error)
            {
                throw new Exception("An exception was thrown while Updating catchment area", error);
            }
        }

        /// <summary>
        /// Moves child objects with their parent. For each ParentChildren association of the
        /// element's group, it finds the names linked to this row, has the child group derive one
        /// geometry from the parent's shape, and assigns that geometry through the group and to
        /// each loaded child object. Rows with an empty face ID, associations with no children and
        /// a null derived geometry are skipped.
        /// </summary>
        private void MoveAssociatedFogObjects(IRow manholeOrPipeRow, IFogElement element)
        {
            if ((element.FOGObjectGroup == null) || (element.ESRIFeatureClass == null))
            {
                return;
            }

            var faceId = element.GetRowValue<string>(manholeOrPipeRow, element.Fields.FaceIDFieldName);
            if (String.IsNullOrEmpty(faceId))
            {
                return;
            }

            var originalShape = ((IFeature)manholeOrPipeRow).Shape;

            // The list holds only this row, identified by face ID, OID and group.
            IFogGroupObjectNamesList structureObjectNames = new FogGroupObjectNamesList()
                                                                {
                                                                    new FOGObjectName(faceId, manholeOrPipeRow.OID, element.FOGObjectGroup)
                                                                };

            foreach (var associatedGroupDescription in element.FOGObjectGroup.AssociatedGroupDescriptions.Values)
            {
                if (associatedGroupDescription.AssociatedType != fogGroupAssociationType.ParentChildren)
                {
                    continue;
                }
                var associatedObjectGroup = Structure.ObjectGroupFactory.GetGroup(associatedGroupDescription.GroupName);
                IFogGroupObjectNamesList associatedNames = element.FOGObjectGroup.GetAssociatedNames(structureObjectNames, associatedGroupDescription.GroupName);
                if (associatedNames.Count == 0)
                {
                    continue;
                }

                var newGeometry = associatedObjectGroup.CreateGeometryFromParentObject(originalShape, element.FOGObjectGroup.GroupName);

                if (newGeometry == null)
                {
                    continue;
                }
                associatedObjectGroup.AssignGeometryTo(associatedNames, newGeometry);

                foreach (var associatedName in associatedNames)
                {
                    var associatedObject = associatedObjectGroup.FindObjectAmongAlreadyRequested(associatedName.OID);
                    if (associatedObject != null)
                    {
                        // All loaded children of one association receive the same geometry
                        // instance.
                        associatedObject.Geometry = newGeometry;
                    }
                }
            }
        }

        #region Editor events

        /// <summary>
        /// The editor object serves as both the row buffer and the source of the table, so editor
        /// notifications take the same paths as the public methods.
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

        #endregion Editor events

        #region Editor Operation events

        /// <summary>
        /// Clearing the registrator here drops any names left from an earlier operation.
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
        /// Runs DoBeforeEditorStopOperation only inside an operation started through
        /// OnEditorStartOperation. Errors go to CommonUtils.ShowErrorMessage with the project's
        /// owner window instead of to the editor, and the registrator is reset either way.
        /// </summary>
        private void BeforeEditorStopOperation()
        {
            if (!m_isOperationBeingProcessed)
            {
                return;
            }
            try
            {
                DoBeforeEditorStopOperation();
            }
            catch (Exception error)
            {
                CommonUtils.ShowErrorMessage(Structure.Project.OwnerHWnd, error.ToString());
            }
            ChangesRegistrator.Reset();
        }

        protected virtual void DoBeforeEditorStopOperation()
        {
            DeleteDependentObjects();
        }

        /// <summary>
        /// For each feature-class element with an object group, collects the deleted names plus
        /// whatever GetAllDependentNames returns for them. The first selection returned becomes the
        /// accumulator, and later ones are merged with Include. The deleted names themselves are
        /// added as well, and each group then deletes its share through
        /// DeleteObjectsWithoutAssociation.
        /// </summary>
        private void DeleteDependentObjects()
        {
            var names = ChangesRegistrator.DeletedNames;
            // With no recorded deletions, nothing is queried.
            if (!names.Elements.Any())
            {
                return;
            }

            IFOGObjectNameSelection dependentObjects = null;
            foreach (var element in names.Elements)
            {
                if (!element.IsFeatureClass || (element.FOGObjectGroup == null))
                {
                    continue;
                }

                var deletedRows = names.GetAllFromGroup(element);
                if (!deletedRows.Any())
                {
                    continue;
                }

                var deletedObjectNames = deletedRows.ToObjectGroupNames();

                var deletedDependentObjectNames = element.FOGObjectGroup.GetAllDependentNames(deletedObjectNames, true);
                if (dependentObjects == null)
                {
                    dependentObjects = deletedDependentObjectNames;
                }
                else
                {
                    dependentObjects.Include(deletedDependentObjectNames);
                }

                dependentObjects.Add(deletedObjectNames);
            }

            // Stays null when no element qualified, for example when only rows of
            // non-feature-class tables were deleted.
            if (dependentObjects != null)
            {
                foreach (var groupName in dependentObjects.GroupNames)
                {
                    var groupNames = dependentObjects.GetAllFromGroup(groupName);
                    Structure.ObjectGroupFactory.GetGroup(groupName).DeleteObjectsWithoutAssociation(groupNames);
                }
            }
        }

        /// <summary>
        /// An override that skips this base call leaves the flag set and keeps the recorded names.
        /// </summary>
        protected virtual void OnEditorStopOperation()
        {
            m_isOperationBeingProcessed = false;
            ChangesRegistrator.Reset();
        }

        #endregion Editor Operation events

        /// <summary>
        /// Reads m_extension, so it works only between Initialize and Dispose.
        /// </summary>
        protected string GetFreeObjectName(IFogElement element, string prefix)
        {
            return ((IFogRepository)m_extension.ProjectRepository).CurrentProject.GetFreeName(element, prefix);
        }

        #region IDisposable

        /// <summary>
        /// To dispose the resources
        /// call Dispose method
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// disposing == true when called from
        /// Dispose() method
        /// disposing == false only when called from
        /// destructor.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The finalizer path (false) skips everything here. Only the disposing path
            // unsubscribes the nine handlers, resets and drops the registrator and clears
            // m_extension.
            if (disposing)
            {
                GC.SuppressFinalize(this);
                if (m_extension != null)
                {
                    var editor = m_extension.Editor.EditorEvents;
                    if (editor != null)
                    {
                        editor.OnCreateFeature -= OnEditorCreateObject;
                        editor.OnChangeFeature -= OnEditorChangeObject;
                        editor.OnDeleteFeature -= OnEditorDeleteObject;
                        editor.OnStopEditing -= OnStopEditing;
                        editor.OnUndo -= OnUndo;
                        editor.OnStartOperation -= OnEditorStartOperation;
                        editor.OnStopOperation -= OnEditorStopOperation;
                        editor.BeforeStopOperation -= BeforeEditorStopOperation;
                        editor.OnAbortOperation -= OnEditorAbortOperation;
                    }
                }
                ChangesRegistrator.Reset();
                ChangesRegistrator = null;

                m_extension = null;
            }
        }

        #endregion IDisposable
    }
}
