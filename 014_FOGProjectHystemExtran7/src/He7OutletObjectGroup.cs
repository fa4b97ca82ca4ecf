/*
 * Defines the outlet group, whose objects are children of Manhole and are created from it. Each
 * manhole has at most one outlet, linked through OutletID = ManholeID. The group owns the time
 * series binding that its objects bind to, and a nested definition maps each outlet type to a
 * curve type. Both delete paths remove the associated curves, and a normal delete also resets the
 * parent's Outlet property.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects;
using FOG.Project.HystemExtran7.Properties;
using FOG.Common;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7
{
	internal sealed class He7OutletObjectGroup : He7ObjectGroup,
		IHe7SimpleTimeSerieAssociatedGroup
	{
		public He7OutletObjectGroup (IFogProject project, IFogObjectGroupFactory groupFactory) 
		{
			Init (project, groupFactory, this, "Outlet", 
				Resources.OUTLET_GROUP_NAME, Resources.OUTLET_EDITOR_TITLE, 
			      "OutletID", "OutletID");
			ParentGroupName = "Manhole";

			CanSimpleCreate = true;
			// This limits each manhole to one outlet.
			MaxCountObjects = 1;
			m_associatedGroupNames.Add ("Outlet");
			AddAssociatedGroup("Manhole", "OutletID", "ManholeID", fogGroupAssociationType.OneToMany);
			LinkGeometry("Manhole", fogGeometricallyLinkType.Linked);

			TimeSeriesBinding = new He7DependentTimeSerieBinding
			{
			    Structure = project.Structure,
				Definition = new He7OutletDependentTimeSerieBindingDefinition()
			};

		}

		protected override IFogObject CreateObjectAsExisting (
			string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
		{
			return new He7OutletObject (parentGroup, feature, this, m_project);
		}

		protected override IFogObject CreateNewDependentObject(IFogObject parentObject, IFogObjectGroup objectGroup,
			IFogProject project)
		{
			return new He7OutletObject (parentObject, this, m_project);
		}

		protected override void OnAfterDelete(IFogGroupObjectNamesList objectNamesToDelete)
		{
			base.OnAfterDelete(objectNamesToDelete);

			// A null or empty list returns here, so no curves are deleted on this path.
			if (objectNamesToDelete == null || objectNamesToDelete.Count == 0)
			{
				return;
			}

			// Any exception while resetting the parents is swallowed, so the curve deletion below
			// still runs.
			try
			{
				if (AreParentsOfGroup(objectNamesToDelete, "Manhole"))
				{
					// When the deleted names have Manhole parents, those parents get Outlet = 0.
					SetParentsPropertyToValue(objectNamesToDelete, "Outlet",
					                                   (short)0);
				}
			}
			catch
			{
			}

			DeleteAssociatedTimeSeriesData(objectNamesToDelete);
		}

		/// <summary>
		/// Objects that were created and deleted without being stored also lose their curves.
		/// </summary>
		protected override void OnAfterJustCreatedObjectDelete(IFogGroupObjectNamesList objectNamesToDelete)
		{
			base.OnAfterJustCreatedObjectDelete(objectNamesToDelete);
			DeleteAssociatedTimeSeriesData(objectNamesToDelete);
		}

		public He7DependentTimeSerieBinding TimeSeriesBinding { get; private set; }

		private void DeleteAssociatedTimeSeriesData(IFogGroupObjectNamesList objectNamesToDelete)
		{
		    TimeSeriesBinding.DeleteAssociatedCurve(objectNamesToDelete);
		}

		private class He7OutletDependentTimeSerieBindingDefinition : He7DependentTimeSerieBindingDefinition
		{
			public override TimeSeriesTypes[] GetAllCompatibleCurveTypes()
			{
				return new [] {TimeSeriesTypes.OutletLevelHours,
							   TimeSeriesTypes.OutletLevelTimestamp};
			}

			public override TimeSeriesTypes? GetCurveType(string propertyName, object propertyValue)
			{
				// The Type property is the only one accepted here.
				if (propertyName != "Type")
					throw new System.ArgumentOutOfRangeException("propertyName");

				// The value is converted to OutletType, with None as the default. TideCurve gives
				// OutletLevelHours and TimeSeries gives OutletLevelTimestamp. Any other type gives
				// null, which means no curve.
				return GetTimeSerieType(propertyValue.ToEnum(OutletType.None));
			}
			public override TimeSeriesTypes? GetCurveType (IFogObject ownerObject)
			{
				return GetTimeSerieType (ownerObject.GetValue ("Type").ToEnum (OutletType.None));
			}

			private static TimeSeriesTypes? GetTimeSerieType(OutletType outletType)
			{
				if (outletType == OutletType.TideCurve)
					return TimeSeriesTypes.OutletLevelHours;
				if (outletType == OutletType.TimeSeries)
					return TimeSeriesTypes.OutletLevelTimestamp;
				return null;
			}
		}
	}
}
