/*
 * Default projector that hands the geometry and target feature class to GeometryUtils.Project.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.ExportImport.Core
{
    public class FogSimpleGeometryProjector : IFogGeometryProjector
    {
        public IGeometry ProjectToDataset(IGeometry sourceValue, IFeatureClass targetDataset)
        {
            return GeometryUtils.Project(sourceValue, targetDataset);
        }
    }
}
