/*
 * Finds the existing manhole feature closest to a given point. The search covers either the point
 * itself or, when SnappingTolerance is positive, a circle of that radius around it.
 * SnappingTolerance, MapSpatialReference and Structure must be set before
 * FindSnappingExistingManhole is called, because it reads all three. The search geometry is
 * brought into the manhole feature class's spatial reference and used in a spatial query, and the
 * candidate nearest to the projected input point wins. The result is null when the query finds
 * nothing.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Extension.Network;
using FOG.Interfaces;

namespace Fog.HystemExtran.Extension.Network.Design
{
    class FogExistingManholeSnapper
    {
        public double SnappingTolerance { get; set; }
        public ISpatialReference MapSpatialReference { get; set; }
        public IFogStructure Structure { get; set; }
        public IExistingManholeReference FindSnappingExistingManhole(IPoint currentManholePoint)
        {
            IFogElement manholeElement = Structure["Manhole"];
            IFeatureClass manholeFeatureClass = manholeElement.ESRIFeatureClass;
            // The input point is projected once here and reused for every distance, so distances
            // are measured in the feature class's coordinate system.
            IPoint projectedManholePoint = GeometryUtils.CopyAndProject(currentManholePoint, manholeFeatureClass);
            IGeometry snappingGeometry = GeometryUtils.CreateCopy(currentManholePoint);
            double snappingTolerance = SnappingTolerance;
            // With a tolerance of zero or less the search geometry stays the bare point copy, so
            // only features that the query matches at that point are candidates.
            if (snappingTolerance > 0)
            {
                snappingGeometry = GeometryUtils.CreateCirclePolygon(GeometryUtils.CreateCopy(currentManholePoint), snappingTolerance);
                GeometryUtils.Project(snappingGeometry, MapSpatialReference);
            }
            GeometryUtils.Calibrate(snappingGeometry, manholeFeatureClass);
            GeometryUtils.Project(snappingGeometry, manholeFeatureClass);
            IQueryFilter filter = GdbUtils.CreateSpatialFilter(snappingGeometry, manholeFeatureClass);
            ExistingManholeReference returnManhole = null;
            double minDistance = double.MaxValue;
            using (var searchCursor = FOGCursor.MakeSearchCursor(manholeFeatureClass, filter, true))
                foreach (var feature in searchCursor.Features)
                {
                    var featurePoint = feature.Shape as IPoint;
                    double distanceToCurrent = GeometryUtils.GetDistanceBetweenTwoPoints(projectedManholePoint, featurePoint);
                    // Only a strictly smaller distance replaces the current best, so among equally
                    // distant manholes the first one the cursor returns is kept.
                    if (distanceToCurrent >= minDistance) 
                        continue;
                    minDistance = distanceToCurrent;
                    var manholeId = manholeElement.GetRowValue<string>(feature, "ManholeID");
                    // The reference object is created on the first hit and then overwritten in
                    // place, so a single instance is returned.
                    if (returnManhole == null)
                    {
                        returnManhole = new ExistingManholeReference(feature.ShapeCopy as IPoint)
                        {
                            FeatureOid = feature.OID,
                            FeatureId = manholeId
                        };
                    }
                    else
                    {
                        returnManhole.Location = feature.ShapeCopy as IPoint;
                        returnManhole.FeatureOid = feature.OID;
                        returnManhole.FeatureId = manholeId; 
                    }
                }
            // Stays null when the spatial filter matched no manhole feature.
            return returnManhole;
        }

    }
}
