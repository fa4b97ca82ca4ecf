/*
 * Registers the orifice group as a child of the Pipe group and creates He7OrificeObject instances
 * both for existing features and for new dependent objects. After orifices are deleted, it passes
 * their names on so the structure type can be set back to pipe.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects;
using ESRI.ArcGIS.Geodatabase;

using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7
{
	internal sealed class He7OrificeObjectGroup : He7ObjectGroup
	{
		public He7OrificeObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
		{
			Init(project, groupFactory, this, "Orifice", Resources.ORIFICE_GROUP_NAME, Resources.ORIFICE_EDITOR_TITLE, "OrificeID", "OrificeID");
			ParentGroupName = "Pipe";
			CanSimpleCreate = true;
			MaxCountObjects = 1;

			m_associatedGroupNames.Add("Orifice");
			// One-directional association in which the orifice's OrificeID is matched to the
			// pipe's PipeID.
			AddAssociatedGroup("Pipe", "OrificeID", "PipeID", fogGroupAssociationType.fogGrpOnedirectional);
			LinkGeometry("Pipe", fogGeometricallyLinkType.fogGeoLineOrPoint);
		}

		protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
		{
			// The objectGroup and project arguments are ignored, so the new object is always bound
			// to this group and its stored project.
			return new He7OrificeObject(parentGroup, feature, this, m_project);
		}

		protected override IFogObject CreateNewDependentObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
		{
			return new He7OrificeObject(parentObject, this, m_project);
		}

		protected override void OnAfterDelete(IFogGroupObjectNamesList objectNamesToDelete)
		{
			// Base deletion handling runs first, then SetStructureTypeToPipe receives the same
			// list of deleted names.
			base.OnAfterDelete(objectNamesToDelete);
			SetStructureTypeToPipe(objectNamesToDelete);
		}
	}
}
