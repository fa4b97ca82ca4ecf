/*
 * Looks up the existing manhole nearest to a moved manhole point so the moved one can be aligned
 * to it. Structure, MapSpatialReference and SnappingTolerance are set by the caller before
 * FindSnappingExistingManhole runs. That method builds a search geometry, moves it into the
 * manhole feature class's coordinates, and scans the matching features while keeping the closest.
 * It returns null when nothing matches.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FO = FOG.Common.Controls;
using FOG.Common.Controls;
using FOG.Extension.Network;
using FOG.Interfaces;
using System;

namespace Fog.Extension.Network.Design
{
    /// <summary>
    /// Вспомогательный объект, необходимый для выравнивания геометрии смещаемых колодцев
    /// по существующим колодцам сети.
    /// </summary>
    class FogExistingManholeSnapper
    {
        /// <summary>
        /// Допуск, в пределах которого смещаемый колодец считается совпадающим с существующим.
        /// </summary>
        /// <value>The size of the snapping tolerance.</value>
        public double SnappingTolerance { get; set; }
        
        /// <summary>
        /// Задает пространственную привязку карты.
        /// </summary>
        /// <value>The map spatial reference.</value>
        public ISpatialReference MapSpatialReference { get; set; }

        /// <summary>
        /// Задает структуру.
        /// </summary>
        /// <value>The structure.</value>
        public IFogStructure Structure { get; set; }
        
        /// <summary>
        /// Ищет колодец, с которым является ближайшим данный смещаемый колодец.
        /// </summary>
        /// <param name="currentManholePoint">The current manhole point.</param>
        /// <returns></returns>
        public IExistingManholeReference FindSnappingExistingManhole(IPoint currentManholePoint)
        {
            var manhole = Structure["Manhole"];
            var featureClass = manhole.ESRIFeatureClass;
            
            // With a tolerance of zero or less the search geometry stays a copy of the bare point,
            // so only features the point filter itself matches are considered.
            var searchGeometry = (IGeometry)currentManholePoint.CreateCopy();
            var tolerance = SnappingTolerance;
            if (tolerance > 0)
            {
                // The circle is built from a separate copy, so the caller's point is not changed
                // by the projections that follow.
                searchGeometry = GeometryUtils.CreateCirclePolygon(currentManholePoint.CreateCopy(), tolerance);
                searchGeometry.Project(MapSpatialReference);
            }
            // Calibrating and then projecting into the feature class makes the spatial filter
            // compare shapes in that class's coordinate system.
            searchGeometry.Calibrate(featureClass);
            searchGeometry.Project(featureClass);
            
            var queryFilter = searchGeometry.CreateSpatialFilter(featureClass);
            ExistingManholeReference result = null;
            // Starting at Double.MaxValue means the first matched row is always taken as the
            // current best.
            var minimalDistance = Double.MaxValue;
            // Distances are measured in the feature class projection, the same system as the row
            // shapes they are compared with.
            var pointInFeatureClassProjection = currentManholePoint.CopyAndProject(featureClass);
            
            using (var cursor = FOGCursor.MakeSearchCursor(featureClass, queryFilter, true))
            {
                foreach (var row in cursor.Features)
                {
                    var oldManholePoint = row.Shape as IPoint;
                    var distance = pointInFeatureClassProjection.GetDistanceBetweenTwoPoints(oldManholePoint);
                    
                    // The comparison is strict, so on a tie the earlier row wins; for distances 3,
                    // 1, 1 the second row is kept.
                    if (distance >= minimalDistance) 
                        continue;
                    
                    minimalDistance = distance;
                    var manholeID = manhole.GetRowValue<string>(row, "ManholeID");

                    // One reference object is created for the first hit and then updated in place
                    // for each closer row.
                    if (result == null)
                    {
                        result = new ExistingManholeReference(row.ShapeCopy as IPoint)
                                     {
                                        FeatureOid = row.OID,
                                        FeatureId = manholeID
                                     };
                    }
                    else
                    {
                        result.Location = row.ShapeCopy as IPoint;
                        result.FeatureOid = row.OID;
                        result.FeatureId = manholeID;
                    }
                }
            }
            return result;
        }
    }
}
