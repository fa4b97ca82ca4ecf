/*
 * Declares an abstract target-class base that adds no members. It also declares a named group of
 * manual assignment strategies whose ToString returns its display name.
 */
using System.Collections.Generic;

using FOG.Interfaces;

namespace FOG.Project.Catchment.Assignment.Manual
{
	public abstract class FogAssignTargetClass : FogManualAssignmentClass, IFogAssignTargetClass
	{
	}

	public class FogManualAssignmentGroupBySource: IFogManualAssignmentGroupBySource
	{
		public FogManualAssignmentGroupBySource(string displayName, params IFogManualAssignmentStrategy[] assignments)
		{
			DisplayName = displayName;
			// The params array is stored as is, so the list has a fixed size and Add throws.
			AssignmentStrategies = assignments;
		}

		public string DisplayName { get; private set; }

		public IList<IFogManualAssignmentStrategy> AssignmentStrategies { get; private set; }

		public override string ToString()
		{
			return DisplayName;
		}
	}
}
