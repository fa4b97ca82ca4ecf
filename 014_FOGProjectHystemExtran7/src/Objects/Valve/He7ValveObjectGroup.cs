/*
 * Defines the group that holds valves as dependents of pipes, keyed by ValveID and tied
 * exclusively to a pipe through ValveID and PipeID, with its geometry linked to the pipe. It
 * builds valves either from an existing feature or as new children of a pipe object. After a
 * deletion it passes the deleted names to SetStructureTypeToPipe.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.Objects.Valve
{
    internal class He7ValveObjectGroup : He7ObjectGroup
    {
        public He7ValveObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
        {
            Init(project, groupFactory, this,
                "Valve",
                Resources.VALVE_GROUP_NAME,
                Resources.VALVE_EDITOR_TITLE,
                "ValveID", "ValveID");

            ParentGroupName = "Pipe";
            CanSimpleCreate = true;
            // It could be only one Valve in group
            MaxCountObjects = 1;

            // Associated groups
            m_associatedGroupNames.Add("Valve");
            AddAssociatedGroup("Pipe", "ValveID", "PipeID",
                fogGroupAssociationType.ktExclusiveGrouping);

            // Geometric links
            LinkGeometry("Pipe", fogGeometricallyLinkType.OuterLink);
        }

        #region IFogObjectGroup members

        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature,
            IFogObjectGroup objectGroup, IFogProject project)
        {
            // Both factory methods pass this group and the stored m_project, not the objectGroup
            // and project arguments they receive.
            return new He7ValveObject(parentGroup, feature, this, m_project);
        }

        protected override IFogObject CreateNewDependentObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
        {
            return new He7ValveObject(parentObject, this, m_project);
        }

        protected override void OnAfterDelete(FOG.Interfaces.IFogGroupObjectNamesList objectNamesToDelete)
        {
            // The base deletion handling runs first, then the same names go to
            // SetStructureTypeToPipe.
            base.OnAfterDelete(objectNamesToDelete);
            SetStructureTypeToPipe(objectNamesToDelete);
        }
        #endregion
    }
}
