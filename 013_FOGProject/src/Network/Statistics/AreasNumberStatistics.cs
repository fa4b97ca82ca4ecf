/*
 * Counts features per area element named in the mapping and stores each count under its local
 * name: selected features when only the selection counts, otherwise all features.
 */
using System.Collections.Generic;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Network.Statistics
{
	public abstract class AreasNumberStatistics : NetworkStatisticsItem
	{
		protected AreasNumberStatistics() : base(Resources.AREAS_NUMBER)
		{
			ResultName = Resources.AREAS_NUMBER_GROUP;
		}

		/// <summary>
		/// Element names mapping onto local name
		/// </summary>
		protected IDictionary<string, string> AreasNumberGroupItemsMapping { get; set; }

		public override IDictionary<string, object> CollectStatisticsData(IFogStructure structure)
		{
			IDictionary<string, object> data = new Dictionary<string, object>();

			// Subclasses must assign the mapping before statistics are collected.
			foreach (var pair in AreasNumberGroupItemsMapping)
			{
				var areaElement = structure[pair.Key];
				// A missing element, a non-feature layer, or selection mode with no selection
				// still gets an entry of 0.
				double count = 0;
				if (areaElement != null && areaElement.IsFeatureLayer)
				{
					if (CalculateForSelectionOnly)
					{
						if (areaElement.IsExistSelection)
						{
							count = areaElement.SelectedFeatureCount;
						}
					}
					else
					{
						count = areaElement.FeatureCount;
					}
				}
				// Add throws if two mapping entries share a local name.
				data.Add(pair.Value, count);
			}

			return data;
		}
	}
}
