using System;
using ESRI.ArcGIS.Geometry;
using FOG.Common;

namespace FOG.Project.Network.MissingManholes
{
    /// <summary>
    /// A pipe end we ask for a manhole
    /// </summary>
    class PipeEndWithMissingManhole
    {
        public PipeEndWithMissingManhole(PipeWithMissingManholes pipe)
        {
            Pipe = pipe;
        }

        public PipeWithMissingManholes Pipe { get; set; }
        /// <summary>
        /// Do we ask for a manhole at the from node or to node we asked for a manhole
        /// </summary>
        public bool IsLogicalFromNodeEnd { get; set; }

        /// <summary>
        /// the end we ask a manhole for
        /// </summary>
        /// <returns>the geometry of the end point we ask a manhole at</returns>
        public IPoint GetEndPoint()
        {
            if (IsEndAtGeometryToPoint)
                return Pipe.LineForCalculations.ToPoint;
            return Pipe.LineForCalculations.FromPoint;
        }

        private bool IsEndAtGeometryToPoint
        {
            get
            {
                // True when the requested end is the geometric to point: logical from end with
                // reversed digitizing, or logical to end with normal digitizing.
                return (IsLogicalFromNodeEnd && Pipe.IsPipeDigitizedAgainstLogicalDirection) ||
                       (!IsLogicalFromNodeEnd && !Pipe.IsPipeDigitizedAgainstLogicalDirection);
            }
        }
 
        /// <summary>
        /// The opposite geometric end from GetEndPoint.
        /// </summary>
        public IPoint GetStartPoint()
        {
            if (IsEndAtGeometryToPoint)
                return Pipe.LineForCalculations.FromPoint;
            return Pipe.LineForCalculations.ToPoint;
        }

        /// <summary>
        /// The geometry just before the final vertex nearing the geometry end
        /// </summary>
        private IPoint GetPreEndPoint()
        {
            IPointCollection pointCol = (IPointCollection) Pipe.LineForCalculations;
            if (IsEndAtGeometryToPoint)
            {
                IPoint endPoint = pointCol.get_Point(pointCol.PointCount - 1);
                // Vertices that coincide with the end are skipped; if all of them coincide, the
                // first vertex is returned.
                for (int i = pointCol.PointCount - 1; (--i) >= 0;)
                {
                    IPoint preEndPoint = pointCol.get_Point(i);
                    if (GeometryUtils.GetDistanceBetweenTwoPoints(endPoint, preEndPoint) > Double.Epsilon || i == 0)
                    {
                        return preEndPoint;
                    }
                }
                return endPoint;
            }
            IPoint firstPoint = pointCol.get_Point(0);
            for (int i = 0; (++i) < pointCol.PointCount;)
            {
                IPoint prePipeStart = pointCol.get_Point(i);
                if (GeometryUtils.GetDistanceBetweenTwoPoints(firstPoint, prePipeStart) > Double.Epsilon || i == pointCol.PointCount - 1)
                {
                    return prePipeStart;
                }
            }
            return firstPoint;
        }

        /// <summary>
        /// The direction of the geometry end
        /// </summary>
        public void GetDirectionVectorFromEnd(out double dx, out double dy)
        {
            IPoint endPoint = GetEndPoint();
            IPoint preEndPoint = GetPreEndPoint();
            double dist = GeometryUtils.GetDistanceBetweenTwoPoints(endPoint, preEndPoint);
            // A degenerate pipe gives a zero vector, so its cosine with any other pipe is 0.
            if (dist == 0)
            {
                dx = 0;
                dy = 0;
                return;
            }

            // Unit vector from the end pointing back along the pipe, e.g. end (0,0) and pre-end
            // (3,4) give (0.6, 0.8).
            dx = (preEndPoint.X - endPoint.X) / dist;
            dy = (preEndPoint.Y - endPoint.Y) / dist;
        }

        /// <summary>
        /// A side already set is never overwritten, so the first joint that reaches an end decides
        /// its manhole.
        /// </summary>
        public void SetEndManhole(MissingManhole manhole)
        {
            if (IsLogicalFromNodeEnd)
            {
                if (Pipe.MissingFromManhole == null)
                    Pipe.MissingFromManhole = manhole;
            }
            else
            {
                if (Pipe.MissingToManhole == null)
                    Pipe.MissingToManhole = manhole;
            }
        }

        /// <summary>
        /// A manhole ID hint we wish to give the new manhole
        /// </summary>
        /// <returns>the manhole ID of the node we ask a manhole for</returns>
        public string GetNameHintForNewEndManhole()
        {
            // Gives a hint only while the end is still unassigned.
            if (IsLogicalFromNodeEnd)
            {
                if (Pipe.MissingFromManhole == null)
                    return Pipe.FromManholeID;
            }
            else
            {
                if (Pipe.MissingToManhole == null)
                    return Pipe.ToManholeID;
            }
            return null;
        }

        public double? GetLevelForEndManhole()
        {
            if (IsLogicalFromNodeEnd)
            {
                if (Pipe.MissingFromManhole == null)
                    return Pipe.FromLevel;
            }
            else
            {
                if (Pipe.MissingToManhole == null)
                    return Pipe.ToLevel;
            }
            return null;
        }
    }
}
