/*
 * Runs for rows of any feature-class element. It finds the elements of the Pipe object group that
 * share that feature class and brings the linked pipe object, and its Pipe row, in line with the
 * structure type that element maps to. Apply handles only the first element that yields a pipe
 * object. If that element's type is not Pipe, the connection point with the pipe's id is deleted,
 * and RemoveAllAssignmentsToPipe clears references to it in each assignable element and rebuilds
 * the connection lines for the rows it changed.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Catchment.Connection;
using FOG.Project.HystemExtran7.Objects.Structure;
using FOG.Project.Objects.Synchronization;

namespace FOG.Project.HystemExtran7.Objects.Synchronization
{
    /// <summary>
    ///     Updates all derived dependent objects related to the <c>Pipe</c> dataset.
    /// </summary>
    /// <remarks>
    ///     Updates the <c>StructureType</c> (and, for non-pipe structures, the <c>Slope</c>) of the pipe object and of
    ///     its row in the <c>Pipe</c> dataset. For non-pipe structures the connection point is deleted and all
    ///     assignments to it are removed.
    /// </remarks>
    internal class UpdatePipeDependentObjectsRule : FogDatasetRowUpdateRule
    {
        /// <summary>
        /// Maps a structure element to the HePipeStructureType it represents; it is created once
        /// per rule instance.
        /// </summary>
        private readonly ElementToStructureTypeMapping m_elementToStructureTypeMapping =
            new ElementToStructureTypeMapping();

        public override bool IsApplicableTo(ESRI.ArcGIS.Geodatabase.IRowBuffer row, IFogElement element)
        {
            // Only tables without a feature class are rejected; which pipe elements apply is
            // worked out in Apply.
            if (element.ESRIFeatureClass == null)
            {
                return false;
            }

            return true;
        }

        public override void Apply(ESRI.ArcGIS.Geodatabase.IRowBuffer row, IFogElement element)
        {
            ESRI.ArcGIS.Geodatabase.IFeatureClass featureClass = element.ESRIFeatureClass;

            // Selection of the present element: its structure type & its FoG object
            // Querying all objects from the related feature class and iterating
            IFogElement[] structureElementsOnFeatureClass =
                ((IEnumerable) element.Structure.Elements).Cast<IFogElement>()
                .Where(structureElement =>
                    structureElement.IsFeatureClass &&
                    !structureElement.IsSiteLayer &&
                    !(structureElement.FogObjectGroup is null) &&
                    GdbUtils.Equals(featureClass, structureElement.ESRIFeatureClass) &&
                    structureElement.FogObjectGroup.ParentGroupName == "Pipe").ToArray();

            // Several elements can sit on one feature class, so each is tried in turn until one
            // yields a pipe object.
            foreach (IFogElement structureElement in structureElementsOnFeatureClass)
            {
                // ESRI Geodatabase stores IDs as strings.
                var id = (string) GdbUtils.GetRowValue(row, structureElement.Fields.IDField.ESRIIndex);

                // No ID was entered? - Don't go further, e.g. sections which don't require FoG objects
                if (string.IsNullOrEmpty(id))
                {
                    continue;
                }

                // The pipe object is the parent of the object found among those already requested
                // from the group, so objects not yet loaded are not found and the element is
                // skipped.
                IFogObject syncedPipe = structureElement
                    .FogObjectGroup
                    ?.FindObjectAmongAlreadyRequested(id)
                    ?.Parent;

                // There is no related FOG object corresponding to the present element? - Skip it
                if (syncedPipe is null)
                {
                    continue;
                }

                HePipeStructureType structureType =
                    m_elementToStructureTypeMapping.GetStructureTypeForElement(structureElement);

                HePipeStructureType? fogObjectStructureType =
                    syncedPipe.GetNullableValue<HePipeStructureType>("StructureType");

                // A missing or different type on the object triggers the update; when the type
                // already matches, neither the object nor the Pipe row is written.
                if (fogObjectStructureType == null ||
                    fogObjectStructureType.Value != structureType)
                {
                    // The enum is stored as a short.
                    syncedPipe.SetValue("StructureType", (short) structureType);

                    // If the current edgeType is no pipe => slope has to be set to zero.
                    if (structureType != HePipeStructureType.Pipe)
                    {
                        syncedPipe.SetValue("Slope", 0d);
                    }

                    var pipeElement = element.Structure["Pipe"];

                    // The Pipe row is matched by its PipeID field equal to the pipe object's ID.
                    string pipeClause =
                        FOG.Common.ArcGisSystem.FogQueryConstructor.FieldEquals(
                            pipeElement,
                            "PipeID",
                            syncedPipe.ID);
                    var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, pipeClause);

                    // Needed in order to alter structure type in the related section element, in Pipe feature class
                    using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(
                               pipeElement.ESRIFeatureClass, queryFilter))
                    {
                        // If found
                        if (cursor.GetNext())
                        {
                            // Ensuring the right type for the related section element in Pipe feature class
                            pipeElement.SetRowValue(cursor.CurrentRow, "StructureType", (short) structureType);

                            if (structureType != HePipeStructureType.Pipe)
                            {
                                pipeElement.SetRowValue(
                                    cursor.CurrentRow,
                                    "Slope",
                                    0d);
                            }

                            cursor.UpdateCurrent();
                        }
                    }
                }

                // This check runs even when the type was already correct, so a non-pipe structure
                // still loses its connection point.
                if (structureType != HePipeStructureType.Pipe)
                {
                    IFogObject connectionPoint = element.Structure["ConnectionPoint"]
                        .FogObjectGroup.FindObjectAmongAlreadyRequested(syncedPipe.ID);

                    if (connectionPoint == null)
                    {
                        // A non-pipe structure with no connection point has nothing to remove, so
                        // the loop ends here.
                        break;
                    }

                    connectionPoint.DeleteObject();
                    // The deletion is stored before the assignments that point to it are cleared.
                    connectionPoint.Store();
                    RemoveAllAssignmentsToPipe(syncedPipe, element.Structure);
                    return;
                }

                // The return above and this break both end the loop: only the first element that
                // yields a pipe object is ever handled.
                break;
            }
        }

        private void RemoveAllAssignmentsToPipe(IFogObject pipeObject, IFogStructure structure)
        {
            // The pipe's own id serves as the connection point id, matching the lookup by
            // syncedPipe.ID in Apply.
            var connectionPointIds = new HashSet<string> { pipeObject.ID };

            foreach (IFogElement assignableElement in structure.GetAssignableElements())
            {
                // The cast expects the catchment model to return an IHe7AssignableDataset for
                // every assignable element; any other type throws InvalidCastException.
                var assignableDataset =
                    (IHe7AssignableDataset) structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(
                        assignableElement);

                ESRI.ArcGIS.Geodatabase.IQueryFilter nulificationQuery =
                    assignableDataset.CreateAllConnectedToConnectionPointsQuery(connectionPointIds);

                var synchronizationIds = new HashSet<string>();

                using (
                    FOGCursor cursor = FOGCursor.MakeUpdateCursor(
                        assignableElement.ESRIFeatureClass,
                        nulificationQuery))
                {
                    // Locked rows and rows outside the selection are changed as well, so every
                    // reference to the removed point is cleared.
                    var nullifyOptions = new He7NullifyConnectionPointReferenceOptions
                    {
                        OnlySelectedAreas = false,
                        OverrideLocked = true
                    };

                    // Each matched row is cleared and written back before its id is recorded.
                    foreach (ESRI.ArcGIS.Geodatabase.IRow element in cursor.Rows)
                    {
                        string elementId = assignableElement.GetRowValue<string>(
                            element,
                            assignableElement.Fields.IDFieldName);
                        assignableDataset.NullifyConnectionPointReferences(element, connectionPointIds, nullifyOptions);
                        cursor.UpdateCurrent();

                        // Ids are collected so the visualization is rebuilt once per element for
                        // all the rows that changed.
                        if (!synchronizationIds.Contains(elementId))
                        {
                            synchronizationIds.Add(elementId);
                        }
                    }

                    // Elements with no affected rows skip the rebuild.
                    if (synchronizationIds.Any())
                    {
                        SynchronizeConnectionVisualization(assignableElement, synchronizationIds);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds connection lines only for the given source ids of a single element.
        /// </summary>
        private void SynchronizeConnectionVisualization(
            IFogElement element,
            IEnumerable<string> sourceIds)
        {
            var builder = new He7AssignmentVisualizationBuilder
            {
                Structure = element.Structure,
                Areas = new HeItemsForConnectionLineVisualization(element) {Ids = sourceIds}
            };

            builder.Build();
        }
    }
}
