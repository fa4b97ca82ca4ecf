/*
 * Decides whether a runoff source feature may be connected: a true value in the configured
 * independent-assignment field allows it outright, otherwise the feature's shape must overlap a
 * catchment area. The connection line type supplies both the field name and the source element,
 * and its structure is captured once at construction for the catchment lookup. The overlap test
 * projects a copy of the shape into the catchment spatial reference, runs an intersects query, and
 * then applies a finer area test to each hit.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using static FOG.Interfaces.StructureConstants;
using FOG.Project.HystemExtran7;
using System;
using System.Diagnostics;
using System.Linq;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.ConnectionLines
{
    /// <summary>
    /// Indicator of unconditional, individual, and independent runoff source connectivity (in the sense of the Extran;HE data model).
    /// </summary>
    class IndividualIndependentlyAssignableSourcesConnectivityIndicator : IConnectionSourceConnectivityIndicator
    {
        public IndividualIndependentlyAssignableSourcesConnectivityIndicator(He7ConnectionLineType connectionType)
        {
            ConnectionType = connectionType;
            // Requires SourceElement to be set at construction; the structure is read once and
            // reused for every later overlap query.
            Structure = ConnectionType.SourceElement.Structure;
        }

        private He7ConnectionLineType ConnectionType { get; set; }
        private IFogStructure Structure { get; set; }

        public bool CanBeConnected(IFeature sourceFeature)
        {
            // With no independent-assignment field configured, the switch is skipped and only the
            // overlap test decides.
            if (!string.IsNullOrEmpty(ConnectionType.IsIndependentAssignmentField))
            {
                var usingIndependentAssignmentSwitch = ConnectionType.SourceElement.GetNullableRowValue<bool>(sourceFeature,
                    ConnectionType.IsIndependentAssignmentField);
                // A null or false value falls through to the overlap test rather than refusing the
                // connection.
                if (usingIndependentAssignmentSwitch == true)
                {
                    return true;
                }
            }
            return CheckCatchmentOverlap(sourceFeature.Shape);
        }

        private bool CheckCatchmentOverlap(IGeometry geometry)
        {
            try
            {
                var catchmentElement = Structure[Catchments.ELEMENT_NAME];
                // Projecting a copy keeps the caller's shape untouched while matching the
                // catchment spatial reference used by the filter.
                var ownGeometryCopy = GeometryUtils.CopyAndProject(geometry, catchmentElement.ESRISpatialReference);
                var queryFilter = GdbUtils.CreateSpatialFilter(
                    FogQueryConstructor.MakeFieldsList(catchmentElement, true, true),
                    string.Empty, ownGeometryCopy, catchmentElement.Fields.ShapeFieldName,
                    esriSpatialRelEnum.esriSpatialRelIntersects);
                try
                {
                    using (var fogCursor = FOGCursor.MakeSearchCursor(catchmentElement.ESRIFeatureClass, queryFilter, true))
                    {
                        // The intersects filter is only a first pass; each candidate must also
                        // pass IsReallyIntersectingArea, and Any stops at the first match.
                        return fogCursor.Features.Any(f => GeometryUtils.IsReallyIntersectingArea(ownGeometryCopy,
                            (IPolygon)f.Shape));
                    }
                }
                finally
                {
                    // Runs even on the return from inside the cursor block, so the filter and the
                    // copied geometry are released on every path.
                    CommonUtils.ReleaseComObjects(queryFilter, ownGeometryCopy);
                }
            }
            catch (System.Exception ex)
            {
                // Any failure is only traced, and the source is then treated as not connectable.
                Trace.WriteLine(ex.ToString());
            }
            return false;
        }
    }
}
