/*
 * Group for controller objects, registered under "HController" with HControllerID as its key
 * field. The constructor makes Pipe the parent group, allows at most one object, associates it
 * one-to-one with Pipe by matching HControllerID to PipeID, and links its geometry to Pipe as an
 * outer link. The two factory overrides build He7HControllerObject from an existing feature or as
 * a dependent of a parent object. After a deletion, the structure type of the deleted names is set
 * back to pipe.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Objects
{
    internal sealed class He7HControllerObjectGroup: He7ObjectGroup
    {

        public He7HControllerObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
        {
            Init(project, groupFactory, this, "HController", Resources.H_CONTROLLER_GROUP_NAME, Resources.H_CONTROLLER_EDITOR_TITLE, "HControllerID", "HControllerID");
            ParentGroupName = "Pipe";
            CanSimpleCreate = true;
            // Only one controller object is allowed in this group.
            MaxCountObjects = 1;
            m_associatedGroupNames.Add("HController");
            AddAssociatedGroup("Pipe", "HControllerID", "PipeID", fogGroupAssociationType.OneToOne);
            LinkGeometry("Pipe", fogGeometricallyLinkType.OuterLink);
        }

        protected override void OnAfterDelete(IFogGroupObjectNamesList objectNamesToDelete)
        {
            // Base deletion runs first; SetStructureTypeToPipe then receives the same list of
            // names.
            base.OnAfterDelete(objectNamesToDelete);
            SetStructureTypeToPipe(objectNamesToDelete);
        }

        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup,
                                                              IFogProject project)
        {
            // The objectGroup and project arguments are not used; this group and the stored
            // m_project are passed instead.
            return new He7HControllerObject(parentGroup, feature, this, m_project);
        }

        protected override IFogObject CreateNewDependentObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
        {
            return new He7HControllerObject(parentObject, this, m_project);
        }
    }
}
