/*
 * Builds a rotated bounding rectangle for a geometry by trying the direction of each edge of its
 * convex hull. For each edge, a clone of the hull is rotated around its first vertex so that the
 * edge lies horizontal, and the rotation whose axis-aligned envelope has the smallest shorter side
 * is kept. That envelope is then turned back into place.
 */
using System;

using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.Catchment.RunoffConcentration
{
    static class MinimumBoundingRectangleConstructor
    {
        public static IGeometry GetMinimumBoundingRectangle(IGeometry inputGeometry)
        {
            IGeometry convex = ((ITopologicalOperator) inputGeometry).ConvexHull();
            ISegmentCollection collection = (ISegmentCollection) convex;
            IPoint anchor = collection.get_Segment(0).FromPoint;
            double minAngleRot = 0;
            IEnvelope minEnv = convex.Envelope;
            double minDim = Math.Min(minEnv.Height, minEnv.Width);
            for (int i = 0; i < collection.SegmentCount; i++)
            {
                ISegment current = collection.get_Segment(i);
                IPoint segAnchor = current.FromPoint;
                IPoint segFilip = current.ToPoint;
                // For example, an edge from (0,0) to (1,1) gives π/4, and rotating by -π/4 makes
                // that edge horizontal.
                double angleRot = Math.Atan2(segFilip.Y - segAnchor.Y, segFilip.X - segAnchor.X);
                // Horizontal edges are skipped because the unrotated envelope, with angle 0, is
                // already the starting candidate.
                if (double.IsNaN(angleRot) || Math.Abs(angleRot) < double.Epsilon)
                {
                    continue;
                }
                // Each trial rotates a clone, so the hull stays unchanged for the edges that
                // follow.
                IGeometry conv_cloned = (IGeometry) ((IClone) convex).Clone();
                ((ITransform2D) conv_cloned).Rotate(anchor, -angleRot);
                IEnvelope env = conv_cloned.Envelope;
                double minimum = Math.Min(env.Height, env.Width);
                if (minimum < minDim)
                {
                    minDim = minimum;
                    minAngleRot = angleRot;
                    minEnv = env;
                }
            }

            // Rotating the rectangle by the positive angle around the same anchor undoes the trial
            // rotation. If no edge improved on the start, the result is the plain envelope.
            PolygonClass constructGeom = new PolygonClass();
            ((ISegmentCollection) constructGeom).SetRectangle(minEnv);
            ((ITransform2D) constructGeom).Rotate(anchor, minAngleRot);

            return constructGeom;
        }
    }
}
