/*
 * Models a basin that belongs to a manhole and keeps its basin-surface curve in step with the
 * object. Both constructors run Initialize, which registers the properties, derives this object's
 * binding from the group's shared binding, and then initializes that binding. Renaming the basin
 * id tells the binding the old and new id. Store deletes the associated curves when the object is
 * being deleted and otherwise saves them, always before the base store runs.
 */
using System;

using Fog.Application.Settings;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects;
using FOG.Project;


namespace FOG.Project.HystemExtran7
{
    internal sealed class He7BasinObject : He7FogObjectForGroupIntegration, IHe7SimpleTabularDataAssociated
    {
		public He7BasinObject(string parentGroup, ESRI.ArcGIS.Geodatabase.IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
			: base(parentGroup, feature, objectGroup, project)
        {
			Initialize();
        }

		public He7BasinObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
			: base(parentObject, objectGroup, project)
        {
			Initialize();
        }
		
		private void Initialize()
		{
			// The basin id is a string key tied to the manhole element and its MANHOLE_ID field,
			// which is how each basin is matched to its manhole.
			AddProperty(new SecondaryKeyProperty(He7StructureConstants.Basins.BASIN_ID, FogObjectPropertyType.String, StructureConstants.Manholes.ELEMENT_NAME, StructureConstants.Manholes.MANHOLE_ID));
			AddProperty(new InternalProperty(He7StructureConstants.Basins.START_WATER_LEVEL, FogObjectPropertyType.Double));
			AddProperty(new InternalProperty(He7StructureConstants.Basins.OVERFLOW_AREA, FogObjectPropertyType.Double));
			AddProperty(new InternalProperty(He7StructureConstants.Basins.TYPE, FogObjectPropertyType.Byte));
			AddProperty(new InternalProperty(He7StructureConstants.Basins.EXPONENT, FogObjectPropertyType.Double));
			AddProperty(new InternalProperty(He7StructureConstants.Basins.COEFFICIENT, FogObjectPropertyType.Double));
			AddProperty(new InternalProperty(He7StructureConstants.Basins.CONSTANT, FogObjectPropertyType.Double));
			AddProperty(new InternalProperty(He7StructureConstants.Basins.EVAPORATION_FACTOR, FogObjectPropertyType.Double));
			AddProperty(new InternalProperty(He7StructureConstants.Basins.SETTING, FogObjectPropertyType.FixedList));

			// The group must implement IHe7SimpleTabularDataAssociatedGroup or this cast throws;
			// the binding is made after the properties exist.
			TabularDataBinding = ((IHe7SimpleTabularDataAssociatedGroup) Group).TabularDataBinding.CreateBindingForObject(this);
            InitReplacingNulls();

			InitializeTabularDataBinding();
		}
		
		private void InitializeTabularDataBinding()
		{
			// Any change in the dependent curve marks the basin modified, so Store runs and saves
			// the curve along with the object.
			TabularDataBinding.DependencyModified += delegate
			{
				IsModified = true;
			};

			// The handler is attached first, so a DependencyModified raised by this call is not
			// missed.
			TabularDataBinding.InitializeForObject();
		}

    	public He7DependentTabularDataBindingOnObject TabularDataBinding { get; private set; }

		protected override IFogObjectControl InstantiateControl()
		{
			return new He7BasinControl(this, Group.GroupName, Group.GroupFactory);
		}

		#region Validation and Store

		public override IFogValidationResult ValidateValue(string sName, object value, IFOGValuesDictionary additionalValues)
		{
			return null; // no own constraints
		}

		protected override void OnPropertyValueChanging(IObjectProperty property, object newValue)
		{
			base.OnPropertyValueChanging(property, newValue);
			
			if (property.Name == He7StructureConstants.Basins.BASIN_ID)
			{
				// This is read before the new value is stored, so renaming "B1" to "B2" passes
				// "B1" as currentId and "B2" as newId; a non-string newValue makes the cast throw.
				string currentId = GetValue<string>(He7StructureConstants.Basins.BASIN_ID);
				string newId = (string) newValue;
				
				TabularDataBinding.OnOwnerRenamed(currentId, newId);
			}
		}

		public override bool Store()
		{
			// Deleting drops the curves; any other status saves the binding's pending changes.
			if (Status == FogObjectStatus.DELETE)
			{
				TabularDataBinding.DeleteAssociatedCurves();
			}
			else
			{
				TabularDataBinding.OnObjectSaved();
			}
			
			return base.Store();
		}

		#endregion
	}
}
