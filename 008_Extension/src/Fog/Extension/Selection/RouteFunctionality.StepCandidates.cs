using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace Fog.Extension.Selection
{
    /// <summary>
    /// Candidates of a step: the pipes joined to the last selected manhole, each with the manhole at
    /// its other end.
    /// </summary>
    public sealed partial class RouteFunctionality
    {
        /// <summary>
        /// Each candidate's angle is the signed angle between the click direction (last manhole to
        /// <paramref name="center"/>) and the direction in which its pipe leaves the last manhole.
        /// The geometries are in the spatial reference of <paramref name="center"/>; the caller
        /// disposes the candidates.
        /// </summary>
        private IEnumerable<NewSelectionOption> CollectStepSelectionCandidates(IPoint center, string lastManholeId, IPoint lastManholeGeometry)
        {
            var result = new List<NewSelectionOption>();
            if (string.IsNullOrEmpty(lastManholeId))
            {
                return result;
            }

            ISpatialReference sr = center.SpatialReference;
            double clickAngle = Math.Atan2(center.Y - lastManholeGeometry.Y, center.X - lastManholeGeometry.X);

            string where = FogQueryConstructor.Or(
                FogQueryConstructor.FieldEquals(m_pipeElement, StructureConstants.Pipes.FROM_MANHOLE_ID, lastManholeId),
                FogQueryConstructor.FieldEquals(m_pipeElement, StructureConstants.Pipes.TO_MANHOLE_ID, lastManholeId));
            IQueryFilter pipeFilter = GdbUtils.CreateQueryFilter(string.Empty, where);
            using (FOGCursor pipes = FOGCursor.MakeSearchCursor(m_pipeFeatureClass, pipeFilter, false))
            {
                while (pipes.GetNext())
                {
                    IFeature pipe = pipes.CurrentFeature;
                    if (GeometryUtils.IsNullOrEmpty(pipe.Shape))
                    {
                        continue;
                    }

                    // A pipe leaving the last manhole at its start runs towards its end manhole, and the
                    // other way round.
                    bool startsAtLastManhole = m_pipeElement.GetRowValue<string>(pipe, StructureConstants.Pipes.FROM_MANHOLE_ID) == lastManholeId;
                    string nextManholeId = m_pipeElement.GetRowValue<string>(pipe, startsAtLastManhole ? StructureConstants.Pipes.TO_MANHOLE_ID : StructureConstants.Pipes.FROM_MANHOLE_ID);
                    IFeature nextManhole = FindManhole(nextManholeId);
                    if (nextManhole == null)
                    {
                        continue;
                    }

                    var pipeShape = (IPolyline)GeometryUtils.Project(pipe.ShapeCopy, sr);
                    IPoint direction = startsAtLastManhole
                        ? GetIntermediatePointFromLineStart(pipeShape)
                        : GetIntermediatePointFromLineEnd(pipeShape);
                    double pipeAngle = Math.Atan2(direction.Y - lastManholeGeometry.Y, direction.X - lastManholeGeometry.X);

                    // The difference is brought into (-pi, pi], so left and right of the click direction
                    // keep their sign.
                    double angle = pipeAngle - clickAngle;
                    while (angle > Math.PI)
                    {
                        angle -= 2 * Math.PI;
                    }
                    while (angle <= -Math.PI)
                    {
                        angle += 2 * Math.PI;
                    }

                    result.Add(new NewSelectionOption
                    {
                        Angle = angle,
                        ManholeOid = nextManhole.OID,
                        ManholeShape = (IPoint)GeometryUtils.Project(nextManhole.ShapeCopy, sr),
                        PipeOid = pipe.OID,
                        PipeShape = pipeShape
                    });
                    CommonUtils.ReleaseComObject(nextManhole);
                }
            }

            CommonUtils.ReleaseComObject(pipeFilter);
            return result;
        }

        private IFeature FindManhole(string manholeId)
        {
            if (string.IsNullOrEmpty(manholeId))
            {
                return null;
            }

            IQueryFilter filter = GdbUtils.CreateQueryFilter(
                string.Empty,
                FogQueryConstructor.FieldEquals(m_manholeElement, m_manholeElement.Fields.IDFieldName, manholeId));
            IFeature result = null;
            using (FOGCursor manholes = FOGCursor.MakeSearchCursor(m_manholeFeatureClass, filter, false))
            {
                if (manholes.GetNext() && !GeometryUtils.IsNullOrEmpty(manholes.CurrentFeature.Shape))
                {
                    result = manholes.CurrentFeature;
                }
            }

            CommonUtils.ReleaseComObject(filter);
            return result;
        }
    }
}
