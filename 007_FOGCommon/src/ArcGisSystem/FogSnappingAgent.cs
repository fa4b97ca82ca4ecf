using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Common.ArcGisSystem
{
    /// <summary>
    /// Snaps map points to the features of one feature class (to their vertices, boundaries or
    /// ends, after <see cref="HitType"/>) within the editor's snapping tolerance.
    /// </summary>
    public class FogSnappingAgent
    {
        private const double DEFAULT_TOLERANCE_PIXELS = 10d;

        private readonly ApplicationContext m_context;
        private IFeatureClass m_featureClass;

        public FogSnappingAgent(ApplicationContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }
            m_context = context;
            HitType = esriGeometryHitPartType.esriGeometryPartVertex;
        }

        /// <summary>
        /// What part of the features a point snaps to.
        /// </summary>
        public esriGeometryHitPartType HitType { get; set; }

        /// <summary>
        /// Starts snapping to the features of the class.
        /// </summary>
        public void InitializeSnapping(IFeatureClass featureClass)
        {
            m_featureClass = featureClass;
        }

        /// <summary>
        /// Takes the class anew after its features changed.
        /// </summary>
        public void UpdateSnappingCache(IFeatureClass featureClass)
        {
            InitializeSnapping(featureClass);
        }

        public void DisposeSnapping()
        {
            m_featureClass = null;
        }

        public bool IsSnappingEnabled()
        {
            return m_featureClass != null && ProjectSnappingToleranceToMapUnits(null) > 0;
        }

        /// <summary>
        /// The snapping tolerance in map units: the editor's tolerance (in pixels), 10 pixels
        /// without editor.
        /// </summary>
        public double ProjectSnappingToleranceToMapUnits(IPoint point)
        {
            var snapEnvironment = m_context.Editor as ISnapEnvironment;
            double tolerancePixels = snapEnvironment == null ? DEFAULT_TOLERANCE_PIXELS : snapEnvironment.SnapTolerance;
            var displayTransformation = m_context.ActiveView.ScreenDisplay.DisplayTransformation;
            return displayTransformation.FromPoints(tolerancePixels);
        }

        /// <summary>
        /// The snapping tolerance in the units of the point's spatial reference.
        /// </summary>
        public double ProjectSnappingTolerance(IPoint point)
        {
            double inMapUnits = ProjectSnappingToleranceToMapUnits(point);
            var mapReference = m_context.FocusMap.SpatialReference as IProjectedCoordinateSystem;
            var pointReference = point == null ? null : point.SpatialReference as IProjectedCoordinateSystem;
            if (mapReference == null || pointReference == null || mapReference.CoordinateUnit == null || pointReference.CoordinateUnit == null)
            {
                return inMapUnits;
            }
            return inMapUnits * mapReference.CoordinateUnit.MetersPerUnit / pointReference.CoordinateUnit.MetersPerUnit;
        }

        /// <summary>
        /// Moves the point onto the nearest feature part within the tolerance; false (and the
        /// point as it was) when there is none.
        /// </summary>
        public bool SnapPoint(IPoint point)
        {
            if (m_featureClass == null || point == null || point.IsEmpty)
            {
                return false;
            }
            double tolerance = ProjectSnappingTolerance(point);
            IEnvelope searchEnvelope = GeometryUtils.CreateCopy(point.Envelope);
            searchEnvelope.Expand(tolerance, tolerance, false);
            ISpatialFilter filter = GdbUtils.CreateSpatialFilter(searchEnvelope, m_featureClass);

            IPoint best = null;
            double bestDistance = double.MaxValue;
            using (var cursor = FOGCursor.MakeSearchCursor(m_featureClass, filter, true))
            {
                foreach (var feature in cursor.Features)
                {
                    IGeometry shape = GeometryUtils.CopyAndProject(feature.ShapeCopy, point.SpatialReference);
                    foreach (var candidate in GetSnapCandidates(shape, point))
                    {
                        double distance = GeometryUtils.GetDistanceBetweenTwoPoints(point, candidate);
                        if (distance <= tolerance && distance < bestDistance)
                        {
                            bestDistance = distance;
                            best = candidate;
                        }
                    }
                }
            }
            if (best == null)
            {
                return false;
            }
            point.PutCoords(best.X, best.Y);
            return true;
        }

        /// <summary>
        /// The points of the shape a point may snap to after <see cref="HitType"/>: its vertices,
        /// its end points, or the nearest point on its outline.
        /// </summary>
        private IEnumerable<IPoint> GetSnapCandidates(IGeometry shape, IPoint point)
        {
            if (shape == null || shape.IsEmpty)
            {
                yield break;
            }
            if (shape is IPoint)
            {
                yield return (IPoint)shape;
                yield break;
            }
            switch (HitType)
            {
                case esriGeometryHitPartType.esriGeometryPartVertex:
                    var points = shape as IPointCollection;
                    if (points != null)
                    {
                        for (int i = 0; i < points.PointCount; i++)
                        {
                            yield return points.get_Point(i);
                        }
                    }
                    break;
                case esriGeometryHitPartType.esriGeometryPartEndpoint:
                    var curve = shape as ICurve;
                    if (curve != null)
                    {
                        yield return curve.FromPoint;
                        yield return curve.ToPoint;
                    }
                    break;
                default:
                    IGeometry outline = shape is IPolygon ? ((ITopologicalOperator)shape).Boundary : shape;
                    yield return ((IProximityOperator)outline).ReturnNearestPoint(point, esriSegmentExtension.esriNoExtension);
                    break;
            }
        }
    }

    /// <summary>
    /// The editor's snapping: its feature snap agents and snapping of points by them.
    /// </summary>
    public class FogSnappingEnvironment
    {
        private readonly ApplicationContext m_context;

        public FogSnappingEnvironment(ApplicationContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }
            m_context = context;
        }

        private ISnapEnvironment SnapEnvironment
        {
            get { return m_context.Editor as ISnapEnvironment; }
        }

        /// <summary>
        /// The feature snap agents of the editor; none without editor.
        /// </summary>
        public IEnumerable<IFeatureSnapAgent> GetAllSnappingAgents()
        {
            var result = new List<IFeatureSnapAgent>();
            var snapEnvironment = SnapEnvironment;
            if (snapEnvironment == null)
            {
                return result;
            }
            for (int i = 0; i < snapEnvironment.SnapAgentCount; i++)
            {
                var featureSnapAgent = snapEnvironment.get_SnapAgent(i) as IFeatureSnapAgent;
                if (featureSnapAgent != null)
                {
                    result.Add(featureSnapAgent);
                }
            }
            return result;
        }

        /// <summary>
        /// Snaps the point with the editor's agents; false without editor or without a snap.
        /// </summary>
        public bool SnapPoint(IPoint point)
        {
            var snapEnvironment = SnapEnvironment;
            return snapEnvironment != null && snapEnvironment.SnapPoint(point);
        }

        /// <summary>
        /// Shows the changed snap agents in the editor's snapping window.
        /// </summary>
        public void RefreshSnappingWindow()
        {
            var editor = m_context.Editor;
            if (editor == null)
            {
                return;
            }
            // The host's snapping window is reached late-bound: it is there only while the host
            // shows it.
            dynamic snappingWindow = editor.Parent.FindExtensionByName("Snapping Window");
            if (snappingWindow != null)
            {
                snappingWindow.RefreshContents();
            }
        }
    }
}
