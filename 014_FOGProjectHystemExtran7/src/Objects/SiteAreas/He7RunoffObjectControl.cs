/*
 * Picks the map selection processor by editing mode: the single-runoff one when one item is
 * edited, the group one otherwise. Both get the project structure.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;

namespace FOG.Project.HystemExtran7.Objects.SiteAreas
{
	internal class He7RunoffObjectControl : FogObjectControl
	{
		protected override IFogObjectMapSelectionProcessor CreateMapSelectionProcessor()
		{
			if (IsSingleItemEditing)
			{
				return new He7SingleRunoffObjectMapSelectionProcessor {Structure = ObjectGroupFactory.Project.Structure};
			}
			return new He7GroupRunoffObjectMapSelectionProcessor {Structure = ObjectGroupFactory.Project.Structure};
		}
	}
}
