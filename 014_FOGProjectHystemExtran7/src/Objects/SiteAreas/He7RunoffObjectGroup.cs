/*
 * Area object group for runoff sources that exposes the runoff dataset for single editing and the
 * one for group editing.
 */
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment.Assign;

namespace FOG.Project.HystemExtran7.Objects.SiteAreas
{
	internal abstract class He7RunoffObjectGroup : FOGHystemExtranAreaObjectGroup, IHe7RunoffObjectGroup
	{
		public IHe7RunoffObjectDataset RunoffObjectDataset { get; protected set; }

		public IHe7RunoffObjectDatasetForGroupEditing GroupRunoffObjectDataset { get; protected set; }
	}
}
