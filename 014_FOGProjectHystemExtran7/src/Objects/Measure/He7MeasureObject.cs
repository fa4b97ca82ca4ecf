/*
 * Represents one measure feature as a project object with three typed internal properties. It
 * opens its own editing control and routes value checks to the structure's live-warning
 * validators.
 */
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.Objects.Measure
{
	public sealed class He7MeasureObject : FogObject
	{
		public He7MeasureObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project) : base(parentGroup, feature, objectGroup, project)
		{
			base.AddProperty(new InternalProperty("MeasureID", FogObjectPropertyType.String));
			base.AddProperty(new InternalProperty("ElevationChange", FogObjectPropertyType.Double));
			base.AddProperty(new InternalProperty("Absolute", FogObjectPropertyType.Boolean));
			// Called after the three properties are registered, so the initialisation covers all
			// of them.
			base.InitReplacingNulls();
		}

		protected override IFogObjectControl InstantiateControl()
		{
			return new He7MeasureControl(this, base.Group.GroupName, base.Group.GroupFactory);
		}

		public override IFogValidationResult ValidateValue(string propertyName, object value, IFOGValuesDictionary additionalValues)
		{
			return base.Structure.Validators.ValidateForLiveWarning(this, propertyName, value);
		}
	}
}
