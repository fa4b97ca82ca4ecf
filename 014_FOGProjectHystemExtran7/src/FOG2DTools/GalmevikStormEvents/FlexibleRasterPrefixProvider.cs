/*
 * Picks the filename prefix under which a scenario's rasters are stored in a directory. It tries
 * the current prefix first and then the old one, accepting a prefix only if the GeoTIFF for every
 * timestep exists. ContainsScenario repeats that check with the chosen prefix, so it is true only
 * when one of the two sets is complete.
 */
using System.IO;

namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
    internal static class FlexibleRasterPrefixProvider
    {
        public static string GetRasterPrefix(EScenario scenario, string directoryPath)
        {
            // The dictionary indexer throws KeyNotFoundException for a scenario that has no entry
            // in the map.
            var rasterPrefix = GalmevikConstants.PrefixByScenario[scenario];
            if (ContainsAllTimesteps(directoryPath, rasterPrefix))
            {
                return rasterPrefix;
            }

            var oldRasterPrefix = GalmevikConstants.OldPrefixByScenario[scenario];
            if (ContainsAllTimesteps(directoryPath, oldRasterPrefix))
            {
                return oldRasterPrefix;
            }

            //If everything fails return new name
            return rasterPrefix;
        }

        public static bool ContainsScenario(string directoryPath, EScenario scenario)
        {
            var rasterPrefix = GetRasterPrefix(scenario, directoryPath);
            return ContainsAllTimesteps(directoryPath, rasterPrefix);
        }

        private static bool ContainsAllTimesteps(string directoryPath, string rasterPrefix)
        {
            for (var i = 0; i < GalmevikConstants.NUMBER_OF_TIMESTEPS; i++)
            {
                var interval = (i + 1) * GalmevikConstants.INTERVAL;
                // Step i maps to interval (i+1)*5, padded to two digits, so the names run from
                // oak_sel_uv_05.tif up to oak_sel_uv_60.tif.
                var fileName = $"{rasterPrefix}_{interval:D2}.tif";
                if (!File.Exists(Path.Combine(directoryPath, fileName)))
                {
                    // The check stops at the first missing file, so one gap rejects the whole
                    // prefix.
                    return false;
                }
            }

            return true;
        }
    }
}
