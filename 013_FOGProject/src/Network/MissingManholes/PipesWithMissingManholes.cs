using ESRI.ArcGIS.Geometry;
using FOG.Common;

namespace FOG.Project.Network.MissingManholes
{
    /// <summary>
    /// Pipe that is known to have manholes missing, during the process of completion 
    /// manholes will be eventally allocated to this pipe if the situation arises
    /// </summary>
    internal class PipesWithMissingManholes : NetworkPipe
    {
        /// <summary>
        /// Both end manholes are passed as null; missing ends are described through the properties
        /// below.
        /// </summary>
        public PipesWithMissingManholes(string id, int oid)
            : base(id, oid, null, null)
        {
        }

        /// <summary>
        /// Geometry of the pipe as read from the data.
        /// </summary>
        public IPolyline Line { get; set; }

        /// <summary>
        /// Separate geometry used for calculations, so that work can change it while Line keeps the
        /// read geometry.
        /// </summary>
        public IPolyline LineForCalculations { get; set; }

        public bool IsMissingFromManhole { get; set; }

        public MissingManhole MissingFromManhole { get; set; }

        public bool IsMissingToManhole { get; set; }

        public MissingManhole MissingToManhole { get; set; }

        /// <summary>
        /// Checks if this pipe has any references to missing manholes that are nulls
        /// </summary>
        public bool HasMissingManholes
        {
            get
            {
                // True only while a side is flagged missing and no manhole has yet been assigned
                // to it.
                return ((IsMissingFromManhole && MissingFromManhole == null) || (IsMissingToManhole && MissingToManhole == null));
            }
        }

        /// <summary>
        /// Checks if this pipe had missing manholes originally (e.g. saying nothing about the situation when data has been modified by GAUP process)
        /// </summary>
        public bool HadMissingManholesOriginally
        {
            get
            {
                return IsMissingFromManhole || IsMissingToManhole;
            }
        }

        /// <summary>
        /// Indicates that one or both of the manholes is currently matching the snapping condition based on this pipe geometry (e.g. pipe endpoints)
        /// </summary>
        public bool IsExactManholeSnapping
        {
            get; private set;
        }

        /// <summary>
        /// Performs the snapping condition validation if exists
        /// </summary>
        /// <param name="pipeGeometry"></param>
        public void ValidateSnapping(IPolyline pipeGeometry)
        {
            // Starts true and is only ever ANDed, so a pipe with no assigned missing manholes
            // counts as snapped.
            IsExactManholeSnapping = true;
            // if this pipe is associated with missing manhole on the from side, we are checking snapping condition
            if (MissingFromManhole != null)
            {
                // When digitized against logical direction, the from manhole belongs at the
                // geometric ToPoint.
                if (IsPipeDigitizedAgainstLogicalDirection)
                {
                    // the snapping condition is, that endpoint of the pipe must be exact to the manhole on the other side of the connection
                    IsExactManholeSnapping &= (GeometryUtils.GetDistanceBetweenTwoPoints(MissingFromManhole.Location, pipeGeometry.ToPoint) < double.Epsilon);
                }
                else
                {
                    // the snapping condition is, that beginning point of the pipe must be exact to the manhole on the other side of the connection
                    IsExactManholeSnapping &= (GeometryUtils.GetDistanceBetweenTwoPoints(MissingFromManhole.Location, pipeGeometry.FromPoint) < double.Epsilon);
                }
            }
            // if this pipe is associated with missing manhole on the to side, we are checking snapping condition
            if (MissingToManhole != null)
            {
                if (IsPipeDigitizedAgainstLogicalDirection)
                {
                    // the snapping condition is, that beginning point of the pipe must be exact to the manhole on the other side of the connection
                    IsExactManholeSnapping &= (GeometryUtils.GetDistanceBetweenTwoPoints(MissingToManhole.Location, pipeGeometry.FromPoint) < double.Epsilon);
                }
                else
                {
                    // the snapping condition is, that endpoint of the pipe must be exact to the manhole on the other side of the connection
                    IsExactManholeSnapping &= (GeometryUtils.GetDistanceBetweenTwoPoints(MissingToManhole.Location, pipeGeometry.ToPoint) < double.Epsilon);
                }
            }
        }
    }
}
