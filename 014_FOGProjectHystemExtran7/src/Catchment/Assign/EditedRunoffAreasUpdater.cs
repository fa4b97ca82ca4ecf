/*
 * Writes edited runoff-area descriptions back to their feature classes.
 * StoreAreasCreatedDuringAssignments splits the descriptions, grouped by ElementName, into new
 * ones (OID -1) and existing ones. It updates or deletes the existing features first, then inserts
 * the new ones, stepping one shared progress bar as it goes. Subclasses supply
 * UpdateAreaFeatureFields, which fills a feature buffer on both the insert and the update path.
 * Structure, ProgressBar and OperationMessage must be set before the call; afterwards
 * NewlyCreatedOids lists, per element, the inserted areas that are marked Selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal abstract class EditedRunoffAreasUpdater<T>
        where T : RunoffAreaDescription
    {
        protected EditedRunoffAreasUpdater()
        {
            NonStandardValueCopier = new NotStandardFieldCopier();
        }

        public IFogProgressBar ProgressBar { get; set; }

        public string OperationMessage { get; set; }

        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Created once in the constructor and available to subclasses for their field filling; the
        /// private setter keeps it from being replaced.
        /// </summary>
        protected NotStandardFieldCopier NonStandardValueCopier { get; private set; }

        /// <summary>
        /// Replaced with a fresh dictionary each time new areas are processed, so it reflects only
        /// the last non-empty call; before the first such call it is null.
        /// </summary>
        public IDictionary<string, IList<int>> NewlyCreatedOids { get; protected set; }

        public void StoreAreasCreatedDuringAssignments(List<T> areaDescriptions)
        {
            // An empty list returns before the progress bar is touched and leaves NewlyCreatedOids
            // holding whatever the previous call produced.
            if (areaDescriptions.Count == 0)
            {
                return;
            }

            Dictionary<string, List<T>> areasToCreate = new Dictionary<string, List<T>>();
            Dictionary<string, List<T>> changedAreas = new Dictionary<string, List<T>>();
            foreach (T area in areaDescriptions)
            {
                // OID -1 marks a description that has no feature yet; e.g. descriptions for
                // element X with OIDs -1, 5, -1 yield two entries in areasToCreate["X"] and one in
                // changedAreas["X"].
                if (area.OID == -1)
                {
                    if (!areasToCreate.TryGetValue(area.ElementName, out List<T> featuresByName))
                    {
                        featuresByName = new List<T>();
                        areasToCreate.Add(area.ElementName, featuresByName);
                    }

                    featuresByName.Add(area);
                }
                else
                {
                    if (!changedAreas.TryGetValue(area.ElementName, out List<T> featuresByName))
                    {
                        featuresByName = new List<T>();
                        changedAreas.Add(area.ElementName, featuresByName);
                    }

                    featuresByName.Add(area);
                }
            }

            try
            {
                // The total is the description count; the update path steps once per feature its
                // cursor returns and the insert path once per new area. The finally block hides
                // the bar even when either step throws.
                ProgressBar.Initialize(OperationMessage, areaDescriptions.Count);
                UpdateChangedAreas(changedAreas);
                CreateNewAreas(areasToCreate);
            }
            finally
            {
                ProgressBar.Hide();
            }
        }

        private void CreateNewAreas(Dictionary<string, List<T>> areasToCreate)
        {
            NewlyCreatedOids = new Dictionary<string, IList<int>>();
            if (areasToCreate.Count == 0)
            {
                return;
            }

            foreach (KeyValuePair<string, List<T>> areaCreationEntry in areasToCreate)
            {
                // The dataset is cast explicitly, so an element whose runoff-source dataset is not
                // an IHe7AssignableDataset throws InvalidCastException here.
                IFogElement areaElement = Structure[areaCreationEntry.Key];
                IHe7AssignableDataset areaDataset =
                    (IHe7AssignableDataset)Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(areaElement);

                var tempOids = new List<int>();
                using (var cursor = FOGCursor.MakeInsertCursor(areaElement.ESRIFeatureClass, true))
                {
                    // One buffer is reused for every insert in this element, so
                    // UpdateAreaFeatureFields must set each field that can differ between areas,
                    // or a value from the previous area carries over.
                    IFeatureBuffer featureBuffer = GdbUtils.CreateFeatureBuffer(areaElement.ESRIFeatureClass);
                    foreach (T newArea in areaCreationEntry.Value)
                    {
                        UpdateAreaFeatureFields(areaDataset, featureBuffer, newArea);
                        featureBuffer.Shape.SnapToSpatialReference();
                        // The OID returned by the insert is written back into the description, so
                        // callers see the real OID instead of -1.
                        newArea.OID = cursor.InsertFeature(featureBuffer);
                        if (newArea.Selected)
                        {
                            tempOids.Add(newArea.OID);
                        }

                        ProgressBar.Step();
                    }

                    CommonUtils.ReleaseComObject(featureBuffer);
                }

                // Only elements with at least one selected new area get an entry; elements whose
                // new areas are all unselected are absent from the dictionary.
                if (tempOids.Count > 0)
                {
                    NewlyCreatedOids[areaCreationEntry.Key] = tempOids;
                }
            }
        }

        private void UpdateChangedAreas(Dictionary<string, List<T>> changedAreas)
        {
            foreach (KeyValuePair<string, List<T>> areaCreationEntry in changedAreas)
            {
                IFogElement connectionPointElement = Structure[areaCreationEntry.Key];
                IHe7AssignableDataset areaDataset =
                    (IHe7AssignableDataset)Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(
                        connectionPointElement);

                // A description whose GeometryForConnectionPoint is null marks an existing feature
                // to delete rather than update.
                int[] areaOidsToDelete =
                    areaCreationEntry.Value.Where(area => area.GeometryForConnectionPoint == null)
                        .Select(area => area.OID)
                        .ToArray();

                // ToDictionary throws ArgumentException if two kept descriptions of the same
                // element share an OID.
                Dictionary<int, T> changedAreasByOid = areaCreationEntry.Value
                    .Where(area => area.GeometryForConnectionPoint != null)
                    .ToDictionary(area => area.OID);

                // The query is limited to the OIDs being deleted or updated, so the cursor touches
                // no other features of the element.
                int[] updatedAreaOids = areaOidsToDelete.Concat(changedAreasByOid.Keys).ToArray();

                IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty,
                    FogQueryConstructor.OidInList(connectionPointElement, updatedAreaOids));
                using (FOGCursor updateCursor = FOGCursor.MakeUpdateCursor(connectionPointElement.ESRIFeatureClass, queryFilter))
                    foreach (IFeature updateFeature in updateCursor.Features)
                    {
                        // Any returned feature not in the update dictionary must come from the
                        // delete list, because the query filter admits only those two sets.
                        if (!changedAreasByOid.ContainsKey(updateFeature.OID))
                        {
                            updateCursor.DeleteCurrent();
                        }
                        else
                        {
                            T areaDescription = changedAreasByOid[updateFeature.OID];
                            // The fetched feature is passed as a buffer so that the same
                            // field-filling method serves both updates and inserts.
                            UpdateAreaFeatureFields(areaDataset, (IFeatureBuffer)updateFeature, areaDescription);
                            updateFeature.Shape.SnapToSpatialReference();
                            updateCursor.UpdateCurrent();
                        }

                        ProgressBar.Step();
                    }
            }
        }

        protected abstract void UpdateAreaFeatureFields(IHe7AssignableDataset areaDataset,
            IFeatureBuffer areaFeatureBuffer, T areaDescription);
    }
}
