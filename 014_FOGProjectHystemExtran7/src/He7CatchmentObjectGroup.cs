/*
 * Defines the object group for catchments. It registers the group under the key "Catchment" with
 * CatchmentID as its key field. It links the group one way to the site-area groups through their
 * OriginCatchment field and builds the catchment dataset helpers from the project structure.
 * Existing features are wrapped as He7CatchmentObject instances, and group-wide editing goes
 * through He7CatchmentGroupEditing.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;

using FOG.Interfaces;
using FOG.Project.Objects.RunoffSource;

using FOG.Project.HystemExtran7.Objects.Catchment;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7
{
    internal sealed class He7CatchmentObjectGroup : FogRunoffSourceAreaObjectGroup, IHe7RunoffObjectGroup
    {
        /// <summary>
        /// Both constants take the same catchment element name from StructureConstants.
        /// </summary>
        internal const string GROUP_NAME_CATCHMENT = StructureConstants.Catchments.ELEMENT_NAME;
        internal const string ELEMENT_NAME_CATCHMENT = StructureConstants.Catchments.ELEMENT_NAME;
        public IHe7RunoffObjectDataset RunoffObjectDataset { get; private set; }
        public IFogRunoffObjectDatasetForGroupEditing GroupRunoffObjectDataset { get; private set; }
        public He7CatchmentObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
        {
            Init(project, groupFactory, this, "Catchment",
                Resources.CATCHMENT_GROUP_NAME,
                Resources.CACHMENT_EDITOR_TITLE, "CatchmentID", "CatchmentID");
            // CanSimpleCreate is false here, as it is in the connection point and green groups.
            CanSimpleCreate = false;
            m_associatedGroupNames.Add("Catchment");
            InitializeAssociatedGroups();
            RunoffObjectDataset = new He7CatchmentObjectDataset(project.Structure);
            GroupRunoffObjectDataset = new He7CatchmentObjectDatasetForGroupEditing(project.Structure);
        }
        private void InitializeAssociatedGroups()
        {
            // Each of these five area groups refers back to its catchment through its own
            // OriginCatchment field, and the association runs one way only.
            AddAssociatedGroup("Building", "OriginCatchment", fogGroupAssociationType.OneWay);
            AddAssociatedGroup("Green", "OriginCatchment", fogGroupAssociationType.OneWay);
            AddAssociatedGroup("Road", "OriginCatchment", fogGroupAssociationType.OneWay);
            AddAssociatedGroup("Water", "OriginCatchment", fogGroupAssociationType.OneWay);
            AddAssociatedGroup("VirtualArea", "OriginCatchment", fogGroupAssociationType.OneWay);
        }
        //================================ Class Methods
        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature,
            IFogObjectGroup objectGroup, IFogProject project)
        {
            // The objectGroup and project arguments are not used; the new object is always bound
            // to this group and to m_project.
            return new He7CatchmentObject(parentGroup, feature, this, m_project);
        }
        protected override IFogObjectGroupEditing InstantiateGroupEditingManager()
        {
            return new He7CatchmentGroupEditing();
        }
    }
}
