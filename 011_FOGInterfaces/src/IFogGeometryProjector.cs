/*
 * Projects a geometry into the spatial reference of a target feature class.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IFogGeometryProjector
    {
        IGeometry ProjectToDataset(IGeometry sourceValue, IFeatureClass targetDataset);
    }
}
