/*
 * Plain settable property bag for loading a named result; the parameterless constructor leaves
 * each flag false, the cell size zero and both references null.
 */
using FOG.Common;

namespace FOG.Project.HystemExtran7.FOG2DTools
{
    public class ResultLoadingParameters
    {
        public string ResultName { get; set; }
        public ClassBreakColorMapping ColorMapping { get; set; }
        public bool LoadMaxWaterlevelRaster {get; set; }
        public bool LoadTimestepRasters { get; set; }
        public bool InterpolateRasters { get; set; }
        public double RasterCellSize { get; set; }

        public ResultLoadingParameters()
        {
        }
    }

}
