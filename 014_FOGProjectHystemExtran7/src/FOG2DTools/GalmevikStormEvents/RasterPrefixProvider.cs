/*
 * Finds the single name prefix shared by a workspace's twelve rain rasters, and throws a
 * validation exception when none, several scenarios or an incomplete set are found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
	internal static class RasterPrefixProvider
	{
		private static readonly HashSet<string> m_requiredTimeStrings = new HashSet<string>
		{
			"05", "10", "15", "20", "25", "30", "35", "40", "45", "50", "55", "60"
		};

		public static string GetRasterPrefix(IRasterWorkspaceEx rasterWorkspace)
		{
			IEnumDatasetName enumDatasetName = ((IWorkspace) rasterWorkspace).get_DatasetNames(esriDatasetType.esriDTRasterDataset);
			IDatasetName datasetName = enumDatasetName.Next();
			var prefixValues = new HashSet<string>();
			var foundRasterNames = new HashSet<string>();
			while (datasetName != null)
			{
				string endOfDatasetName = datasetName.Name.Substring(datasetName.Name.Length - 2);

				// A raster qualifies when its name starts with oak, ignoring case, and its last
				// two characters are one of the twelve time strings; e.g. oakA05 yields the prefix
				// oakA.
				if (datasetName.Name.StartsWith("oak", StringComparison.InvariantCultureIgnoreCase) && m_requiredTimeStrings.Contains(endOfDatasetName))
				{
					foundRasterNames.Add(datasetName.Name);
					string prefixValue = datasetName.Name.Substring(0, datasetName.Name.Length - 2);
					prefixValues.Add(prefixValue);
				}

				datasetName = enumDatasetName.Next();
			}

			if (prefixValues.Count == 0)
			{
				throw new FogValidationException(Resources.NO_RASTER_DATASET_FOUND_THAT_STARTS_WITH_OAK_AND_ENDS_WITH_A_VALID_TIMESTEP_IDENTIFIER);
			}

			// Two qualifying names with different prefixes, such as oakA05 and oakB05, mean more
			// than one scenario is present.
			if (prefixValues.Count > 1)
			{
				throw new FogValidationException(Resources.OAK_GEODATABASE_CONTAINS_DATA_OF_MORE_THAN_ONE_SCENARIO);
			}

			// With one prefix, the distinct qualifying names must number exactly twelve, one per
			// time step; a set lacking oakA35 has eleven and fails.
			if (foundRasterNames.Count != m_requiredTimeStrings.Count)
			{
				throw new FogValidationException(string.Format(Resources.OAK_GEODATABASE_DOES_NOT_CONTAIN_ALL_TIMESTEPS,
					m_requiredTimeStrings.Count));
			}

			return prefixValues.First();
		}
	}
}
