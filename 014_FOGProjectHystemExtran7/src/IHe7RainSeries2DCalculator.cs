/*
 * Declares a calculator that turns a raster workspace and a model feature class into double arrays
 * keyed by int, reporting progress.
 */
using System.Collections.Generic;

using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7RainSeries2DCalculator
    {
        IDictionary<int, double[]> GetRainSeriesFromRasters(IRasterWorkspaceEx rasterWorkspace, IFeatureClass modelFeatureClass, IFogProgressBar progressBar); 
    }
}
