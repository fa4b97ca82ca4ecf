/*
 * Registers the virtual-area object group for the "VirtualArea" element, passing Name for both
 * trailing field arguments of Init, and turns simple creation off. It builds a
 * He7VirtualAreaObject for each existing feature and uses He7VirtualSiteAreaGroupEditing for group
 * edits.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.SiteAreas;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.Objects.VirtualArea
{
	internal class He7VirtualAreaObjectGroup : He7SiteAreaRunoffSourceObjectGroup
	{
		#region Constructor
		public He7VirtualAreaObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
			: base(project)
		{
			Init(project, groupFactory, this, "VirtualArea",
				Properties.Resources.VIRTUAL_AREA_GROUP_NAME, Properties.Resources.VIRTUAL_AREA_EDITOR_TITLE, "Name", "Name");

			CanSimpleCreate = false;
			// The group lists its own element name among its associated group names.
			m_associatedGroupNames.Add("VirtualArea");
		}
		#endregion

		#region Overrides
		protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
		{
			return new He7VirtualAreaObject(parentGroup, feature, objectGroup, project);
		}

		protected override IFogObjectGroupEditing InstantiateGroupEditingManager()
		{
			return new He7VirtualSiteAreaGroupEditing();
		}
		#endregion
	}
}
