/*
 * Finds terrain elevations for manhole features. It reads the manholes through a cursor, projects
 * each non-empty point into the raster's spatial reference, and asks the terrain calculator for
 * the elevation at each point. The result maps each manhole OID to its elevation, rounded to the
 * decimal places of the TopLevel field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using FOG.Common;
using FOG.Interfaces;
using w = System.Windows;
using MessageBox = System.Windows.Forms.MessageBox;

namespace FOG.Project.Network.AdjustLevel
{
    public class ManholeTerrainLevelCalculator
    {
        public ManholeTerrainLevelCalculator(IFogStructure structure)
        {
            if (null == structure)
                throw new ArgumentNullException(nameof(structure));

            Structure = structure;
        }

        private IFogStructure Structure { get; }

        public Dictionary<int, double> CalculateManholeTerrainLevels(IQueryFilter queryFilter,
            bool useSelection,
            ITerrainCalculator gridAnalyzer,
            IFogProgressBar progressor)
        {
            var manhole = Structure["Manhole"];

            // The two lists are filled in step, so elevation i belongs to manholeOIDs[i]; this
            // relies on the calculator returning one value per point, in order.
            var manholeOIDs = new List<int>();
            var projectedPoints=new List<IPoint>();
            
            using (var cursor = FOGCursor.MakeSearchCursor(manhole.ESRIFeatureLayer, queryFilter, true,useSelection ? CursorOptions.Selected : CursorOptions.All))
            {
                foreach (var feature in cursor.Features)
                {
                    if(!feature.Shape.IsNullOrEmpty())
                    {
                        //Projecting on-the-fly is not terribly efficient, but...
                        var point = feature.ShapeCopy as IPoint;
                        point = GeometryUtils.Project(point, gridAnalyzer.RasterSpatialReference);

                        projectedPoints.Add(point);
                        manholeOIDs.Add(feature.OID);
                    } 
                    // The progressor steps for every feature, including ones skipped because their
                    // shape is empty.
                    progressor.Step();
                }
            }

            var manholeElevations = new Dictionary<int, double>();

            var field = manhole.Fields["TopLevel"];

            int rounding = field.DecimalPlaces;
            // A negative DecimalPlaces falls back to 6 places; with 2 places, 12.3456 rounds to
            // 12.35.
            if (rounding < 0)
                rounding = 6;
            var elevations = gridAnalyzer.CalculateTerrainLevelsAtPoints(projectedPoints,progressor).ToList();
            for (int i = 0; i < elevations.Count; i++)
            {
                // double.Equals treats NaN as equal to NaN, so points with no elevation are left
                // out and their OIDs are missing from the result.
                if (!elevations[i].Equals(double.NaN))
                {
                    manholeElevations[manholeOIDs[i]] = Math.Round(elevations[i], rounding);
                }
            }

            return manholeElevations;
        }
    }

}
