/*
 * Defines the group of basins that hang under manholes and owns the tabular data binding that
 * every basin derives its own binding from. The constructor sets manholes as the parent group and
 * links basins to them one to one through BASIN_ID and MANHOLE_ID. It links the geometry to the
 * manhole and sets MaxCountObjects to 1. Both create methods return He7BasinObject instances,
 * which read TabularDataBinding in their Initialize. When basins are deleted, the parent manholes'
 * STORAGE is reset and the matching curves are removed.
 */
using Evdania.Extran.Data.DataObjects;
using FOG.Common;
using FOG.Interfaces;
using FOG.Interfaces.Settings;
using FOG.Project.HystemExtran7.Objects;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects;
using FOG.Project;

using ESRI.ArcGIS.Geodatabase;
using FOG.Project.HystemExtran7;


namespace FOG.Project.HystemExtran7
{
    internal sealed class He7BasinObjectGroup : He7ObjectGroup, IHe7SimpleTabularDataAssociatedGroup
    {
		public He7BasinObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
        {
			// BASIN_ID is passed for both key arguments, so one field identifies a basin within
			// this group.
			Init(project, groupFactory, this, He7StructureConstants.Basins.ELEMENT_NAME, Resources.BASIN_GROUP_NAME, Resources.BASIN_EDITOR_TITLE, 
						He7StructureConstants.Basins.BASIN_ID, He7StructureConstants.Basins.BASIN_ID);
			ParentGroupName = StructureConstants.Manholes.ELEMENT_NAME;
			
			CanSimpleCreate = true;
			MaxCountObjects = 1;
			m_associatedGroupNames.Add(He7StructureConstants.Basins.ELEMENT_NAME);
			AddAssociatedGroup(StructureConstants.Manholes.ELEMENT_NAME, He7StructureConstants.Basins.BASIN_ID, StructureConstants.Manholes.MANHOLE_ID, fogGroupAssociationType.ONE_TO_ONE);
			LinkGeometry(StructureConstants.Manholes.ELEMENT_NAME, fogGeometricallyLinkType.SINGLE);

		    // The binding is built in the constructor because every basin created by this group
		    // reads it during its own initialization.
		    TabularDataBinding = new He7DependentTabularDataBinding
		                         	{
		                         		Structure = project.Structure,
		                         		Definition = new He7BasinDependentTabularDataBindingDefinition()
		                         	};
		}

        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
        {
            // The objectGroup and project arguments are ignored; this group and its stored project
            // are always used.
            return new He7BasinObject(parentGroup, feature, this, m_project);
        }

        protected override IFogObject CreateNewDependentObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
        {
            return new He7BasinObject(parentObject, this, m_project);
        }

		#region Owner Objects query Body

		protected override void OnAfterDelete(IFogGroupObjectNamesList objectNamesToDelete)
		{
			base.OnAfterDelete(objectNamesToDelete);

            // The base handling runs even for a null or empty list, but then there is nothing to
            // reset or remove.
            if (objectNamesToDelete == null || objectNamesToDelete.Count == 0) return;

            // A failure while resetting the manhole is swallowed, so the curve cleanup below still
            // runs.
            try
            {
                if (AreParentsOfGroup(objectNamesToDelete, StructureConstants.Manholes.ELEMENT_NAME))
                {
                    // Storage on each parent manhole is set to the short value 0 once its basin is
                    // gone.
                    FogObjectGroup.SetParentsPropertyToValue(objectNamesToDelete, He7StructureConstants.Manholes.STORAGE, (short)0);
                }
            }
            catch {}
            
            DeleteAssociatedTabularData(objectNamesToDelete);
        }

        protected override void OnAfterJustCreatedObjectDelete(IFogGroupObjectNamesList objectNamesToDelete)
        {
            // Basins removed right after creation skip the manhole reset and only drop their
            // curves.
            base.OnAfterJustCreatedObjectDelete(objectNamesToDelete);
            
            DeleteAssociatedTabularData(objectNamesToDelete);
        }

        private void DeleteAssociatedTabularData(IFogGroupObjectNamesList objectNamesToDelete)
        {
            TabularDataBinding.DeleteAssociatedCurve(objectNamesToDelete);
        }

        #endregion  // Owner Objects query Body

        public He7DependentTabularDataBinding TabularDataBinding { get; private set; }

        /// <summary>
        /// Every curve query answers BasinSurface, whatever the property or owner.
        /// </summary>
        private class He7BasinDependentTabularDataBindingDefinition : He7DependentTabularDataBindingDefinition
		{
        	public override TabularDataTypes[] GetAllCompatibleCurveTypes()
			{
				return new[] { TabularDataTypes.BasinSurface };
			}
        	
			public override TabularDataTypes? GetCurveType(string propertyName, object propertyValue)
			{
				return TabularDataTypes.BasinSurface;
			}

	        public override TabularDataTypes? GetCurveType(IFogObject ownerObject)
			{
				return TabularDataTypes.BasinSurface;
			}

			public override void UpdateCurveForVisualization(IFogObject ownerObject, IFogTableBasedSpecialItem tabularCurve)
			{
                // Takes the first associated manhole; at least one must be associated.
                var manhole = ownerObject.GetAssociatedObjects(StructureConstants.Manholes.ELEMENT_NAME)[0];

                var curve = (IHe7BasinTabularDataItem) tabularCurve;
                // Copies the manhole's bottom level onto the curve, for example 102.5 stays 102.5,
                // and uses 0.0 when the converter yields null.
                curve.OwnerBottomLevel = FogValuesConverter.ToNullableDouble(((IFogDynamicObject) manhole).GetValue(StructureConstants.Manholes.BOTTOM_LEVEL)) ?? 0.0;
			}
		}
    }
}
