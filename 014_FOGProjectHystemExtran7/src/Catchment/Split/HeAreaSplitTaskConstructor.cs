using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment.Split;
using FOG.Project.HystemExtran7.Properties;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.HystemExtran7.Catchment.Split
{
	/// <summary>
	/// This class is responsible for obtaining information about unitary area
	/// splitting operations in the Extran7 project.
	/// </summary>
	internal class HeAreaSplitTaskConstructor : FogAreaSplitTaskConstructor
	{
		/// <summary>
		/// Reads the existing connections to an area and updates the information
		/// within an <see cref="AreaToSplitDescription"/> instance.
		/// </summary>
		/// <param name="areaElement">
		/// The element that contains the area.
		/// </param>
		/// <param name="splittedCatchmentIds">
		/// The identifiers of all runoff areas that resulted from the split of the original area.
		/// </param>
		/// <param name="splitCatchmentContext">
		/// The <see cref="SplitCatchmentContext"/> used to store the read assignment.
		/// </param>
		protected override void ReadExistingConnectionsToArea
			(IFogElement areaElement, IEnumerable<string> splittedCatchmentIds, SplitCatchmentContext splitCatchmentContext)
		{
			// Each area produced by the split takes over the area's existing assignment as its
			// connections.
			foreach (string splittedCatchmentId in splittedCatchmentIds)
			{
				// process all resulting areas
				AreaToSplitDescription currentResult = splitCatchmentContext.TryGetAreaToSplit(splittedCatchmentId);
				// Assumes an AreaToSplitDescription exists for every id; a missing one would cause
				// a null dereference.
				currentResult.ConstructionParameters.Connections = currentResult.Assignment;
			}
		}
	}
}
