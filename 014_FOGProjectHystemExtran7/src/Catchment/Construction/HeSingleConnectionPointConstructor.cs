/*
 * Inserts a single connection point. The geometry is projected into the connection point class's
 * spatial reference, then the id and sewer type from the parameters are filled in and the point is
 * written through an insert cursor that lasts only for this call. Null parameters give a null
 * type; parameters of another class throw InvalidCastException at the cast.
 */
using FOG.Common;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment.Construction;

namespace FOG.Project.HystemExtran7.Catchment.Construction
{
    internal class HeSingleConnectionPointConstructor : FogSingleConnectionPointConstructor
    {
        public override void CreateConnectionPoint(IGeometry geometry, string connectionPointID, IFogConnectionPointConstructionParameters parameters)
        {
            var heParams = (HeConnectionPointConstructionParameters) parameters;
            var type = heParams?.Type;
            var cp = Structure["ConnectionPoint"];
            GeometryUtils.Project(geometry, cp.ESRISpatialReference);

            using (var cursor = FOGCursor.MakeInsertCursor(cp.ESRIFeatureClass))
            {
                var feature = GdbUtils.CreateFeatureBuffer(cp.ESRIFeatureClass);
                feature.Shape = geometry;
                cp.SetRowValue(feature, "ConnectionPointID", connectionPointID);
                cp.SetRowValue(feature, "Type", type);
                cursor.InsertFeature(feature);
            }
        }
    }
}
