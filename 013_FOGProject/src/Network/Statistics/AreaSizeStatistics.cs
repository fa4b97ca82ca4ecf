/*
 * Collects nothing itself. When recalculation is flagged, it tries to open an edit session on the
 * structure's workspace and then has the catchment recalculate, for the selection only or for
 * everything as configured. The dictionary it returns is empty.
 */
using System.Collections.Generic;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Network.Statistics
{
	public abstract class AreaSizeStatistics : NetworkStatisticsItem
	{
		protected AreaSizeStatistics() : base(Resources.AREA_SIZES)
		{
			ResultName = Resources.AREAS_SIZE_GROUP;
		}

		public override IDictionary<string, object> CollectStatisticsData(IFogStructure structure)
		{
			IDictionary<string, object> data = new Dictionary<string, object>();

			if (NeedRecalculate)
			{
				ForceEditingToBeReversibleLaterIfPossible(structure);

				var dictionary = new SimpleParametersDictionary();
				// The catchment calculation reads the selection-only choice from this parameter.
				dictionary.Add("UseSelection", CalculateForSelectionOnly); 
				structure.Catchment.Calculate(dictionary);
			}

			return data;
		}

		private static void ForceEditingToBeReversibleLaterIfPossible(IFogStructure structure)
		{
			var helper = FogWorkspaceEditingOperation.Create(structure.Workspace);
			helper.StartEditing(true);
			// If the session was not started from within the editor, the editing just begun is
			// aborted again.
			if (!helper.StartedInEditor)
			{
				helper.AbortEditing();
			}
		}

	}
}
