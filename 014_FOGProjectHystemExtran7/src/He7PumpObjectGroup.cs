/*
 * Defines the pump group as a dependent of the Pipe group. A pump's PumpID is associated
 * one-to-one with a pipe's PipeID, and its geometry is linked extremity to extremity with the
 * pipe. The group holds one tabular-data binding, whose private definition limits pumps to two
 * curve types and maps each pump type to a curve type. Each pump object derives its own binding
 * from this shared one. Both delete hooks remove the curves of the deleted names; only a regular
 * delete also resets the structure type to pipe.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects;
using FOG.Common;

namespace FOG.Project.HystemExtran7
{
    internal sealed class He7PumpObjectGroup : He7ObjectGroup, IHe7SimpleTabularDataAssociatedGroup
    {
        public He7PumpObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
        {
            Init(project, groupFactory, this, "Pump", Properties.Resources.PUMP_GROUP_NAME,
                 Properties.Resources.PUMP_EDITOR_TITLE, "PumpID", "PumpID");
            ParentGroupName = "Pipe";
            CanSimpleCreate = true;
            MaxCountObjects = 1;
            m_associatedGroupNames.Add("Pump");
            AddAssociatedGroup("Pipe", "PumpID", "PipeID", fogGroupAssociationType.OneToOne);
            LinkGeometry("Pipe", fogGeometricallyLinkType.ExtremitiesToExtremities);
            // A single binding serves the whole group, and each He7PumpObject gets a per-object
            // binding from it through CreateBindingForObject.
            TabularDataBinding = new He7DependentTabularDataBinding
            {
                Structure = project.Structure,
                Definition = new He7PumpDependentTabularDataBindingDefinition()
            };
        }

        protected override IFogObject CreateObjectAsExisting(string parentGroup, ESRI.ArcGIS.Geodatabase.IFeature feature,
                                                             IFogObjectGroup objectGroup, IFogProject project)
        {
            // The objectGroup and project arguments are not used; the new object is always given
            // this group and the stored m_project.
            return new He7PumpObject(parentGroup, feature, this, m_project);
        }

        protected override IFogObject CreateNewDependentObject(IFogObject parentObject, IFogObjectGroup objectGroup,
                                                               IFogProject project)
        {
            return new He7PumpObject(parentObject, this, m_project);
        }

        protected override void OnAfterDelete(IFogGroupObjectNamesList objectNamesToDelete)
        {
            base.OnAfterDelete(objectNamesToDelete);
            SetStructureTypeToPipe(objectNamesToDelete);
            DeleteAssociatedTabularData(objectNamesToDelete);
        }

        protected override void OnAfterJustCreatedObjectDelete(IFogGroupObjectNamesList objectNamesToDelete)
        {
            // Objects deleted right after creation skip SetStructureTypeToPipe and only have their
            // curves removed.
            base.OnAfterJustCreatedObjectDelete(objectNamesToDelete);
            DeleteAssociatedTabularData(objectNamesToDelete);
        }

        public He7DependentTabularDataBinding TabularDataBinding { get; set; }

        private void DeleteAssociatedTabularData(IFogGroupObjectNamesList objectNamesToDelete)
        {
            TabularDataBinding.DeleteAssociatedCurve(objectNamesToDelete);
        }

        private sealed class He7PumpDependentTabularDataBindingDefinition
            : He7DependentTabularDataBindingDefinition
        {
            public override TabularDataTypes[] GetAllCompatibleCurveTypes()
            {
                // Pumps accept only on/off curves and reference-line curves, whatever their type.
                return new[]
                {
                    TabularDataTypes.PumpingCurveOnOff,
                    TabularDataTypes.PumpingCurveRefLine
                };
            }

            public override TabularDataTypes? GetCurveType(string propertyName, object propertyValue)
            {
                // Only the Type property determines the curve type; any other name throws.
                if (propertyName != "Type") throw new System.ArgumentOutOfRangeException("propertyName");

                // Offline is passed to ToEnum as the fallback value, and Offline maps to
                // PumpingCurveOnOff.
                var pumpType = FogValuesConverter.ToEnum<PumpType>(propertyValue, PumpType.Offline);
                return GetTabularDataType(pumpType);
            }

            public override TabularDataTypes? GetCurveType(IFogObject ownerObject)
            {
                var pumpType = FogValuesConverter.ToEnum<PumpType>(ownerObject.GetValue("Type"), PumpType.Offline);
                return GetTabularDataType(pumpType);
            }

            private TabularDataTypes? GetTabularDataType(PumpType? pumpType)
            {
                // Offline and Online share the on/off curve, and the two reference-line or
                // level-difference types share the reference-line curve. Any other pump type
                // yields null, meaning no curve type.
                if (pumpType == PumpType.Offline || pumpType == PumpType.Online)
                {
                    return TabularDataTypes.PumpingCurveOnOff;
                }
                else if (pumpType == PumpType.OnlineWithReferenceLine
                         || pumpType == PumpType.OnlineWaterlevelDifference)
                {
                    return TabularDataTypes.PumpingCurveRefLine;
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
