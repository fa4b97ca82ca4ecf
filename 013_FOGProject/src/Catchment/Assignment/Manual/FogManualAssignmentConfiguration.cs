/*
 * Abstract configuration whose constructor creates the group list empty. Because the setter is
 * private, callers can fill the list but never replace it or leave it null.
 */
using System.Collections.Generic;

using FOG.Interfaces;

namespace FOG.Project.Catchment.Assignment.Manual
{
	public abstract class FogManualAssignmentConfiguration : IFogManualAssignmentConfiguration
	{
		protected FogManualAssignmentConfiguration()
		{
			AreaAssignmentGroups = new List<IFogManualAssignmentGroupBySource>();
		}

		public abstract void Load();

		public IFogStructure Structure { get; set; }

		public IList<IFogManualAssignmentGroupBySource> AreaAssignmentGroups { get; private set; }
	}
}
