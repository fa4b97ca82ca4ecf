/*
 * Defines an outlet object: it registers its attribute properties and ties itself to the time
 * series binding owned by its group. The object's identifier is a secondary key drawn from the
 * parent manhole's ManholeID. Edits to Type let the binding know when the curve type changes, and
 * edits to OutletID pass the old and new names to the binding. Store either deletes the associated
 * curves or saves them, and only then runs the base store.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.HystemExtran7.Objects;
using FOG.Common;

namespace FOG.Project.HystemExtran7
{
	/// <summary>
	/// Represents a FogObject that is mapped within GIS as an
	/// HystemExtran 7 'Outlet' object
	/// </summary>
	internal sealed class He7OutletObject : He7FogObjectForGroupIntegration,
		IHe7SimpleTimeSerieAssociated
	{
		#region Constructor

		/// <summary>
		/// Create a complete FogObject from existing ArcGIS feature
		/// </summary>
		/// <param name="objectGroup">parent IFogObjectGroup</param>
		public He7OutletObject(string parentGroup, IFeature feature,
			IFogObjectGroup objectGroup, IFogProject project)
			: base(parentGroup, feature, objectGroup, project)
		{
			Initialize();
		}

		/// <summary>
		/// Create lithe, dependent object to create new features
		/// A feature has to be supplied for storing 
		/// </summary>
		public He7OutletObject(IFogObject parentObject, IFogObjectGroup objectGroup,
			IFogProject project)
			: base(parentObject, objectGroup, project)
		{
			Initialize();
		}

		/// <summary>
		/// Both constructors call this. The properties are added first, then the binding is created
		/// for this object, then InitReplacingNulls runs, and the binding is initialized last.
		/// </summary>
		private void Initialize()
		{
			AddProperty(new SecondaryKeyProperty("OutletID",
				FogObjectPropertyType.String,
				"Manhole", "ManholeID"));
			AddProperty(new InternalProperty("OneWay",
				FogObjectPropertyType.Short));
			AddProperty(new InternalProperty("Type",
				FogObjectPropertyType.Domain));
			AddProperty(new InternalProperty("WaterLevel",
				FogObjectPropertyType.Double));
			AddProperty(new InternalProperty("MeasurementDataId",
				FogObjectPropertyType.Field)
			{
				LookupTable = new PropertyLookupTable("MeasurementData", "Name")
			});
			AddProperty(new InternalProperty("WaterCurve",
				FogObjectPropertyType.Field)
			{
				LookupTable = new PropertyLookupTable("TabularData", "CurveID")
			});
			
			// Group must implement IHe7SimpleTimeSerieAssociatedGroup, otherwise the cast throws
			// InvalidCastException.
			TimeSerieBinding = ((IHe7SimpleTimeSerieAssociatedGroup)Group).TimeSeriesBinding.CreateBindingForObject(this);
			
			InitReplacingNulls();
			
			InitializeTimeSerieBinding();
		}

		private void InitializeTimeSerieBinding()
		{
			// Any change reported by the binding marks this object as modified.
			TimeSerieBinding.DependencyModified += delegate { IsModified = true; };
			TimeSerieBinding.InitializeForObject();
		}

		#endregion

		#region Public properties

		public He7DependentTimeSerieBindingOnObject TimeSerieBinding { get; private set; }

		#endregion

		#region FogObjectForGroupIntegration implementation

		protected override IFogObjectControl InstantiateControl()
		{
			return new He7OutletControl(this, Group.GroupName, Group.GroupFactory);
		}
		
		public override void SetValueNoValidation(string valueName, object value)
		{
			// Both curve types are computed before the base call stores the new value. The binding
			// is told only when they differ, so setting Type to a value with the same curve type
			// does nothing extra.
			if (valueName == "Type")
			{
				var curveType = TimeSerieBinding.GetCurveType();
				var newCurveType = TimeSerieBinding.GetCurveType(valueName, value);
				
				if (curveType != newCurveType)
					TimeSerieBinding.OnTypeChanged(newCurveType);
			}

			base.SetValueNoValidation(valueName, value);
		}

		protected override void OnPropertyValueChanging(IObjectProperty property, object newValue)
		{
			base.OnPropertyValueChanging (property, newValue);
			
			// The old ID is read with GetValue before the change is applied, and the new ID comes
			// from newValue.
			if (property.Name == "OutletID")
			{
				TimeSerieBinding.OnOwnerRenamed(GetValue<string>("OutletID"), (string) newValue);
			}
		}

		public override bool Store()
		{
			// The curve work runs before base.Store. A deleted object removes its curves, and any
			// other status saves them.
			if (Status == FogObjectStatus.Deleted)
				TimeSerieBinding.DeleteAssociatedCurves();
			else
				TimeSerieBinding.OnObjectSaved();
			
			return base.Store();
		}

		#endregion
	}
}
