/*
 * Pairs a 2D building object with its group. He7Building2DObject holds a Name and a SegmentClass
 * looked up by ID in the SegmentClass table, validates through the live-warning validators and
 * opens the flooding 2D building control. He7Building2DObjectGroup wraps existing Buildings
 * features. It declares a many-to-one link from the Building group's Runoff2DToBuilding field, so
 * many runoff buildings can point to one 2D building by name.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.RunoffSource;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7.Objects.Building2D
{
    internal sealed class He7Building2DObject : FogObject
    {
        public He7Building2DObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project) : base(parentGroup, feature, objectGroup, project)
        {
            AddProperty(new InternalProperty("Name", FogObjectPropertyType.String));
            var segmentClass = new InternalProperty("SegmentClass", FogObjectPropertyType.Field) { LookupTable = new PropertyLookupTable("SegmentClass", "ID") };
            AddProperty(segmentClass);
            InitReplacingNulls();
        }
        
        protected override IFogObjectControl InstantiateControl()
        {
            // The editor comes from the flooding 2D namespace, not from a control in this folder.
            return new Fog.Project.HE7Flooding2D.Objects.Building2D.He7Building2DControl(this, Group.GroupName, Group.GroupFactory);
        }

        public override IFogValidationResult ValidateValue(string propertyName, object value, IFOGValuesDictionary additionalValues)
        {
            return Structure.Validators.ValidateForLiveWarning(this, propertyName, value);
        }

    }

    internal sealed class He7Building2DObjectGroup : FogObjectGroup
    {
        public He7Building2DObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
        {
            Init(project, groupFactory, this, "Buildings", Resources.BUILDING_GROUP_NAME,
                Resources.BUILDING_EDITOR_TITLE, "Name");
            CanSimpleCreate = false;
            m_associatedGroupNames.Add("Buildings");
            InitiateAssociatedGroups();
        }

        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup,
            IFogProject project)
        {
            return new He7Building2DObject(parentGroup, feature, objectGroup, project);
        }

        private void InitiateAssociatedGroups()
        {
            // Matches the SecondaryKeyProperty in He7BuildingObject, which resolves
            // Runoff2DToBuilding against Name in Buildings.
            AddAssociatedGroup("Building", "Runoff2DToBuilding", fogGroupAssociationType.ManyToOne);
        }
    }
}
