/*
 * Gathers the selected features of each deletable network layer, widens them with their dependent
 * objects, and deletes the combined set inside one workspace edit operation. CollectItemsToDelete
 * must run before DeleteSelectedItems: it fills m_namesToDelete, which HasItemsToDelete checks and
 * DeleteSelectedItems consumes. Structure and Context must be set before either call, or Validate
 * throws InvalidOperationException.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Network
{
    public class FogNetworkEntitiesRemover
    {
        /// <summary>
        /// Stays null until a layer with a selection is found; the first group's dependent-name
        /// selection then becomes this accumulator itself, and later groups are merged into it.
        /// </summary>
        private IFOGObjectNameSelection m_namesToDelete;

        public IFogStructure Structure { get; set; }

        public ApplicationContext Context { get; set; }

        public IFogElementApplicableToDeletionDecider ApplicableToDeletionDecider { get; set; }

        public void CollectItemsToDelete()
        {
            Validate();

            Structure.ObjectGroupFactory.DisposeAllFogObjects();

            // One filter serves every group; only its SubFields changes per layer, and it is
            // released as a COM object once all groups are read.
            IQueryFilter gdbFilter = GdbUtils.CreateQueryFilter(string.Empty, string.Empty);

            // Reset so a repeated collection starts empty instead of adding to names from an
            // earlier call.
            m_namesToDelete = null;

            foreach (IFogObjectGroup objectGroup in Structure.ObjectGroupFactory.Groups)
            {
                // The group name is the key into the structure; groups without a matching element,
                // or refused by the decider, contribute nothing.
                IFogElement elementFromGroup = Structure[objectGroup.GroupName];

                if (elementFromGroup != null && ApplicableToDeletionDecider.CanDeleteElement(elementFromGroup))
                {
                    IFeatureLayer esriLayer = elementFromGroup.ESRIFeatureLayer;
                    // Layers that are missing, no longer valid, or have no selected features are
                    // skipped.
                    if (esriLayer != null && esriLayer.Valid && CartoUtils.HasNotEmptySelection(esriLayer))
                    {
                        IFogGroupObjectNamesList requestedNames = new FogGroupObjectNamesList();
                        // Limits the fetched columns through MakeFieldsList, naming the element's
                        // ID field, since only the ID and the OID are read from each row.
                        gdbFilter.SubFields = FOGCursor.MakeFieldsList(elementFromGroup, true, false,
                            elementFromGroup.Fields.IDFieldName);
                        // Iterates only the selected rows; the using block disposes the cursor
                        // before dependents are resolved.
                        using (FOGCursor cursor = FOGCursor.MakeSearchCursor(esriLayer, gdbFilter, true, CursorOptions.Selected))
                        {
                            foreach (IRow row in cursor.Rows)
                            {
                                // The ID field value is cast to string and paired with the row's
                                // OID to form the object name.
                                string objectId = (string)GdbUtils.GetRowValue(row, elementFromGroup.Fields.IDField.ESRIIndex);
                                requestedNames.Add(objectGroup.CreateObjectName(objectId, row.OID));
                            }
                        }
                        // The second argument is passed as true; the dependents are computed from
                        // the names requested in this group only.
                        IFOGObjectNameSelection dependingNames = objectGroup.GetAllDependentNames(requestedNames, true);

                        if (m_namesToDelete == null)
                        {
                            m_namesToDelete = dependingNames;
                        }
                        else
                        {
                            m_namesToDelete.Include(dependingNames);
                        }

                        // The requested names are added after their dependents, so the final
                        // selection holds both.
                        m_namesToDelete.Add(requestedNames);
                    }
                }
            }

            CommonUtils.ReleaseComObject(gdbFilter);
        }

        public bool HasItemsToDelete
        {
            get
            {
                // A selection that ended up with no group names counts as nothing to delete.
                return m_namesToDelete != null && m_namesToDelete.GroupNames.Count > 0;
            }
        }

        public void DeleteSelectedItems()
        {
            Validate();

            // Throws instead of doing nothing when collection was skipped or found no names.
            if (!HasItemsToDelete)
            {
                throw new System.InvalidOperationException("It is require to collect names to delete first");
            }

            // On any exception below, the edit operation is aborted and the exception rethrown, so
            // Refresh after the block runs only on success.
            FogWorkspaceEditingOperation editingOperation = FogWorkspaceEditingOperation.Create(Structure.Workspace);
            try
            {
                editingOperation.StartEditing();

                // Maps each group name to the IDs deleted from it; the network is told about them
                // before editing stops.
                Dictionary<string, IEnumerable<string>> names = (new Dictionary<string, IEnumerable<string>>());
                if (m_namesToDelete != null)
                {
                    foreach (string groupName in m_namesToDelete.GroupNames)
                    {
                        List<string> deletedIds = (new List<string>());
                        IFogGroupObjectNamesList names1 = m_namesToDelete.GetAllFromGroup(groupName);
                        // Deletes the group's named objects through the group itself, one group at
                        // a time.
                        Structure.ObjectGroupFactory.GetGroup(groupName).DeleteObjectsWithoutAssociation(names1);
                        deletedIds.AddRange(names1.Select(name => name.ID));
                        names.Add(groupName, deletedIds);
                    }
                }

                Structure.Network.OnNetworkObjectsDeleted(names);

                editingOperation.StopEditing(Resources.DELETE_NETWORK_FEATURES);

                Context.DefaultMapContext.UpdateMapCacheIfRequired();
            }
            catch
            {
                editingOperation.AbortEditing();
                throw;
            }

            Context.DefaultMapContext.Refresh();
        }

        private void Validate()
        {
            if (Structure == null)
            {
                throw new System.InvalidOperationException("Structure is null");
            }
            if (Context == null)
            {
                throw new System.InvalidOperationException("Context is null");
            }
        }
    }
}
