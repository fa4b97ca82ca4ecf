/*
 * Defines the group of throttles that depend on pipes, each throttle tied one-to-one to its pipe
 * by matching ThrottleID to PipeID and taking the pipe's geometry. The group owns the shared
 * tabular binding, which its objects derive their own bindings from. Its definition ties every
 * throttle property and object to the ThrottleCurve type only. Deleting stored throttles resets
 * the structure type of their pipes and removes their curves. Deleting throttles that were only
 * just created removes their curves alone.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Objects
{
    internal sealed class He7ThrottleObjectGroup : He7ObjectGroup, IHe7SimpleTabularDataAssociatedGroup
    {
        public He7ThrottleObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
        {
            Init(project, groupFactory, this, "Throttle", global::FOG.Project.HystemExtran7.Properties.Resources.THROTTLE_GROUP_NAME,
                 global::FOG.Project.HystemExtran7.Properties.Resources.THROTTLE_EDITOR_TITLE, "ThrottleID", "ThrottleID");

            ParentGroupName = "Pipe";
            CanSimpleCreate = true;
            MaxCountObjects = 1;
            
            m_associatedGroupNames.Add("Throttle");

            // Reversed one-to-one: each pipe is linked to at most one throttle, matched through
            // the throttle's ThrottleID and the pipe's PipeID.
            AddAssociatedGroup("Pipe", "ThrottleID", "PipeID", fogGroupAssociationType.ReversedOneToOne);
            // The throttle takes the line of its pipe.
            LinkGeometry("Pipe", fogGeometricallyLinkType.OuterLink);
            // One binding for the whole group; each He7ThrottleObject calls CreateBindingForObject
            // on it in Initialize to get its own.
            TabularDataBinding = new He7DependentTabularDataBinding
            {
                Structure = project.Structure,
                Definition = new He7ThrottleDependentTabularDataBindingDefinition()
            };
        }

        protected override void OnAfterDelete(IFogGroupObjectNamesList objectNamesToDelete)
        {
            base.OnAfterDelete(objectNamesToDelete);

            // Stored throttles change their pipe's structure type when removed, so that type is
            // set back to a plain pipe before their curves are dropped.
            SetStructureTypeToPipe(objectNamesToDelete);

            DeleteAssociatedTabularData(objectNamesToDelete);
        }

        protected override void OnAfterJustCreatedObjectDelete(IFogGroupObjectNamesList objectNamesToDelete)
        {
            // Objects just created and then discarded never changed their pipe in the database, so
            // only their curves need removing here.
            base.OnAfterJustCreatedObjectDelete(objectNamesToDelete);

            DeleteAssociatedTabularData(objectNamesToDelete);
        }

        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
        {
            // The passed objectGroup and project are not used; the object is always bound to this
            // group and to the group's own project field.
            return new He7ThrottleObject(parentGroup, feature, this, m_project);
        }

        protected override IFogObject CreateNewDependentObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
        {
            return new He7ThrottleObject(parentObject, this, m_project);
        }

        public He7DependentTabularDataBinding TabularDataBinding { get; private set; }

        private void DeleteAssociatedTabularData(IFogGroupObjectNamesList objectNamesToDelete)
        {
            TabularDataBinding.DeleteAssociatedCurve(objectNamesToDelete);
        }

        private class He7ThrottleDependentTabularDataBindingDefinition : He7DependentTabularDataBindingDefinition
        {
            public override TabularDataTypes[] GetAllCompatibleCurveTypes()
            {
                //Throttle Group has in TabularData Only ThrottleCurve Entries
                return new[]
                {
                    TabularDataTypes.ThrottleCurve
                };
            }
            /// <summary>
            /// Every property name and value yields ThrottleCurve, since this group stores no other
            /// curve type.
            /// </summary>
            public override TabularDataTypes? GetCurveType(string propertyName, object propertyValue)
            {
                return TabularDataTypes.ThrottleCurve;
            }
            public override TabularDataTypes? GetCurveType(IFogObject ownerObject)
            {
                return TabularDataTypes.ThrottleCurve;
            }

        }
    }
}
