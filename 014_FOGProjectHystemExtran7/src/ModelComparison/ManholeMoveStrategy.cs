/*
 * Moves a manhole to a new point and drags the pipes attached to it along. The manhole feature is
 * rewritten first. Then every pipe whose FromManholeID or ToManholeID names the manhole gets a new
 * two-point line. After each cursor pass, the connection lines of the changed objects are rebuilt.
 * Ids of pipes whose Length changed while their row was updated are collected across all calls on
 * the same instance.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ConnectionLines;

namespace FOG.Project.HystemExtran7.ModelComparison
{
    internal class ManholeMoveStrategy
    {
        private readonly IFogStructure m_structure;
        private readonly He7ConnectionLineBuilder m_connectionLineBuilder;
        private readonly HashSet<string> m_pipesWithLengthChange;

        public ManholeMoveStrategy(IFogStructure structure)
        {
            m_structure = structure;
            m_connectionLineBuilder = new He7ConnectionLineBuilder(structure);
            m_pipesWithLengthChange = new HashSet<string>();
        }

        public void MoveManhole(string manholeName, IPoint newLocation)
        {
            MoveNode("Manhole", manholeName, newLocation);
            MovePipesConnectedToManhole(manholeName, newLocation);
        }

        /// <summary>
        /// Every feature of the given element whose ID field equals the name is moved. The name is
        /// then passed to the connection line builder as the changed object.
        /// </summary>
        private void MoveNode(string elementName, string manholeName, IPoint newLocation)
        {
            var element = m_structure[elementName];
            var whereClause = FogQueryConstructor.FieldEquals(element, element.Fields.IDFieldName, manholeName);
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(element.ESRIFeatureClass, queryFilter))
            {
                foreach (var manholeFeature in cursor.Features)
                {
                    manholeFeature.Shape = newLocation;

                    // The row updater is told about the change before UpdateCurrent, so whatever
                    // it adjusts on the feature is written in the same store.
                    element.Structure.ObjectGroupFactory.DatasetRowsUpdater.OnChangingRow(manholeFeature);

                    cursor.UpdateCurrent();
                }
            }

            m_connectionLineBuilder.UpdateConnectionsForTargetObjects(element, new[] { manholeName });
        }

        public IEnumerable<string> PipesWithLengthChange
        {
            get { return m_pipesWithLengthChange; }
        }

        private void MovePipesConnectedToManhole(string manholeName, IPoint newLocation)
        {
            var element = m_structure["Pipe"];

            var fromManholeQuery = FogQueryConstructor.FieldEquals(element, "FromManholeID", manholeName);
            var toManholeQuery = FogQueryConstructor.FieldEquals(element, "ToManholeID", manholeName);
            var whereClause = FogQueryConstructor.Or(fromManholeQuery, toManholeQuery);

            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
            var updatedPipeIds = new HashSet<string>();
            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(element.ESRIFeatureClass, queryFilter))
            {
                foreach (var pipeFeature in cursor.Features)
                {
                    var fromManholeId = element.GetRowValue<string>(pipeFeature, "FromManholeID");
                    var toManholeId = element.GetRowValue<string>(pipeFeature, "ToManholeID");

                    // A copy of the shape is read so the old end points stay available; a pipe
                    // attached at both ends to this manhole gets both points set to the new
                    // location.
                    var pipePolyline = pipeFeature.ShapeCopy as IPolyline;
                    var fromPoint = pipePolyline?.FromPoint;
                    IPoint toPoint = pipePolyline?.ToPoint;

                    if (fromManholeId == manholeName)
                        fromPoint = newLocation;
                    if (toManholeId == manholeName)
                        toPoint = newLocation;

                    // The pipe is rewritten only when both end points pass the check. The new line
                    // holds just those two points, so any inner vertices of the old shape are
                    // dropped.
                    if (!fromPoint.IsNullOrEmpty() && !toPoint.IsNullOrEmpty())
                    {
                        pipeFeature.Shape = GeometryUtils.CreatePolyline(new IPoint[] { fromPoint, toPoint });

                        // Length is read before and after the row updater runs, with a missing
                        // value counted as 0. For example, 12.5 before and 15.0 after puts the
                        // pipe id into the change set, while equal values leave it out.
                        var originalLength = element.GetNullableRowValue<double>(pipeFeature, "Length").GetValueOrDefault();

                        element.Structure.ObjectGroupFactory.DatasetRowsUpdater.OnChangingRow(pipeFeature);

                        var updatedLength = element.GetNullableRowValue<double>(pipeFeature, "Length").GetValueOrDefault();

                        cursor.UpdateCurrent();

                        var pipeId = element.GetRowValue<string>(pipeFeature, "PipeID");
                        updatedPipeIds.Add(pipeId);

                        if (updatedLength != originalLength)
                            m_pipesWithLengthChange.Add(pipeId);
                    }
                }
            }

            // Connection lines are rebuilt once for all rewritten pipes, after the update cursor
            // has been closed.
            if (updatedPipeIds.Any())
            {
                m_connectionLineBuilder.UpdateConnectionsForTargetObjects(element, updatedPipeIds.ToArray());
            }
        }
    }
}
