/*
 * Groups point-source objects: it builds the object for each existing feature and keeps the
 * pollutant dataset consistent when objects are deleted. Deletes of stored objects and of
 * just-created objects both run the base handling and then remove the pollutant rows of the
 * deleted IDs. Its runoff datasets are a site point dataset and a dataset for group editing.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.PointFlowSource;
using FOG.Project.HystemExtran7.Objects.RunoffSource;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.PointSourcePollutants;

namespace FOG.Project.HystemExtran7
{
    internal sealed class He7PointFlowSourceObjectGroup : He7SiteRunoffSourceObjectGroup
    {
        public He7PointFlowSourceObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
        {
            Init(project, groupFactory, this, "PointSource", Resources.POINT_SOURCE_GROUP_NAME,
                Resources.POINT_SOURCE_EDITOR_TITLE, "Name", "Name");

            CanSimpleCreate = false;

            m_associatedGroupNames.Add("PointSource");

            RunoffObjectDataset = new He7SitePointRunoffObjectDataset(project.Structure);
            GroupRunoffObjectDataset = new He7PointSourceObjectDatasetForGroupEditing(project.Structure);
        }

        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature,
            IFogObjectGroup objectGroup, IFogProject project)
        {
            // The new object gets this group and m_project rather than the objectGroup and project
            // parameters.
            return new He7PointFlowSourceObject(parentGroup, feature, this, m_project);
        }

        protected override void OnAfterDelete(IFogGroupObjectNamesList objectNamesToDelete)
        {
            base.OnAfterDelete(objectNamesToDelete);
            DeleteAssociatedPollutants(objectNamesToDelete);
        }

        protected override void OnAfterJustCreatedObjectDelete(IFogGroupObjectNamesList objectNamesToDelete)
        {
            base.OnAfterJustCreatedObjectDelete(objectNamesToDelete);
            DeleteAssociatedPollutants(objectNamesToDelete);
        }

        /// <summary>
        /// A null or empty list returns without loading anything. Otherwise the whole pollutant
        /// dataset is loaded, the rows for each ID are removed, and the data is saved once.
        /// </summary>
        private void DeleteAssociatedPollutants(IFogGroupObjectNamesList objectNamesToDelete)
        {
            if (objectNamesToDelete == null || objectNamesToDelete.Count == 0)
            {
                return;
            }

            // This query is lazy and skips names whose ID is null; it is enumerated only in the
            // loop, after LoadData.
            IEnumerable<string> deletedIDs = objectNamesToDelete.Cast<IFOGObjectName>()
                .Where(deletedName => deletedName.ID != null)
                .Select(deletedName => deletedName.ID);
            He7PointSourcePollutantDataset pollutantsDataset =
                new He7PointSourcePollutantDataset(GroupFactory.Project.Structure);
            pollutantsDataset.LoadData();
            foreach (string deletedID in deletedIDs)
            {
                pollutantsDataset.OnParentItemRemoved(deletedID);
            }
            pollutantsDataset.SaveData();
        }

        protected override IFogObjectGroupEditing InstantiateGroupEditingManager()
        {
            return new He7PointSourceGroupEditing();
        }
    }
}
