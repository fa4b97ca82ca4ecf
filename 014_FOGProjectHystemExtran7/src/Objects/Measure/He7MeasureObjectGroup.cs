/*
 * Sets up the measure group under the key "Measures", passing MeasureID to the base
 * initialisation, and builds a He7MeasureObject for each existing feature.
 */
using FOG.Interfaces;
using FOG.Project.Objects;
using ESRI.ArcGIS.Geodatabase;


namespace FOG.Project.HystemExtran7.Objects.Measure
{
	internal class He7MeasureObjectGroup : FogObjectGroup
	{
		public He7MeasureObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
		{
			base.Init(project, groupFactory, this, "Measures", Properties.Resources.MEASURE_GROUP_NAME, Properties.Resources.MEASURE_EDITOR_TITLE, "MeasureID", null);
			// Objects of this group cannot be created through the simple creation path.
			base.CanSimpleCreate = false;
			base.m_associatedGroupNames.Add("Measures");
		}


		protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
		{
			return new He7MeasureObject(parentGroup, feature, objectGroup, project);
		}
	}
}
