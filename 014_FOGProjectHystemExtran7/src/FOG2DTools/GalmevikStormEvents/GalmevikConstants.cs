/*
 * Holds the timestep layout and the two scenario-to-prefix maps that FlexibleRasterPrefixProvider
 * checks raster files against.
 */
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
    internal static class GalmevikConstants
    {
        /// <summary>
        /// Minutes between timesteps as used in filenames. With 12 steps, the suffixes are 05, 10,
        /// …, 60.
        /// </summary>
        public const int INTERVAL = 5;
        public const int NUMBER_OF_TIMESTEPS = 12;

        /// <summary>
        /// The old scheme puts the variant before the selection part, for example oak_uv_sel versus
        /// the current oak_sel_uv. A scenario missing here throws when the current prefix is
        /// incomplete.
        /// </summary>
        public static Dictionary<EScenario, string> OldPrefixByScenario = new Dictionary<EScenario, string>
        {
            {EScenario.ExtendedUVselected, "oak_uv_sel"},
            {EScenario.ExtendedUVrest, "oak_uv_aus"},
            {EScenario.ExtendedVselected, "oak_v_sel"},
            {EScenario.ExtendedVrest, "oak_v_aus"},
            {EScenario.ExtendedVextended, "oak_v_ext"}
        };

        public static Dictionary<EScenario, string> PrefixByScenario = new Dictionary<EScenario, string>
        {
            {EScenario.ExtendedUVselected, "oak_sel_uv"},
            {EScenario.ExtendedUVrest, "oak_aus_uv"},
            {EScenario.ExtendedVselected, "oak_sel_v"},
            {EScenario.ExtendedVrest, "oak_aus_v"},
            {EScenario.ExtendedVextended, "oak_ext_v"}
        };
    }
}
