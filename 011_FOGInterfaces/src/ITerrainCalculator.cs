/*
 * Computes terrain levels for a sequence of points while reporting progress, and exposes the
 * raster's spatial reference.
 */
using ESRI.ArcGIS.Geometry;
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface ITerrainCalculator
    {
        IEnumerable<double> CalculateTerrainLevelsAtPoints(IEnumerable<IPoint> points, IFogProgressBar progressor);

        ISpatialReference RasterSpatialReference { get; }  
    }
}
