/*
 * Projector that keeps coordinates as they are and only assigns the target feature class's spatial
 * reference. It changes the passed geometry in place.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.ExportImport.Core
{
    public class FogKeepGeometryCoordinatesProjector : IFogGeometryProjector
    {
        public IGeometry ProjectToDataset(IGeometry sourceValue, IFeatureClass targetDataset)
        {
            // A null geometry passes through as null.
            if (sourceValue == null)
            {
                return null;
            }

            ISpatialReference sRef = GdbUtils.GetSpatialReference(targetDataset);            
            sourceValue.SpatialReference = sRef;
            return sourceValue;
        }
    }
}
