/*
 * A manhole point with a square envelope of half-width tolerance around it, which the spatial
 * indexes use to find candidates. It starts with OID -1 and IsExisting false until
 * RegisterAsExisting marks it as an existing row.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Network.MissingManholes
{
    internal class MissingManhole : LocalizedManhole, IExtentProvider
    {
        public MissingManhole(string id, IPoint point, double tolerance) : base(id, -1)
        {
            Location = point;
            // Location must be an ITopologicalOperator for the buffer cast; the stored envelope is
            // a copy of the buffer's bounding box.
            IGeometry bufferedGeom = ((ITopologicalOperator)Location).Buffer(tolerance);
            Envelope = GeometryUtils.CreateCopy(bufferedGeom.Envelope);
        }

        public double Distance(MissingManhole otherManhole)
        {
            return GeometryUtils.GetDistanceBetweenTwoPoints(Location, otherManhole.Location);
        }

        public IEnvelope Envelope { get; private set; }


        /// <summary>
        /// Stays null when no pipe end at the joint supplied a level.
        /// </summary>
        public double? SuggestedBottomLevel { get; set; }
        public bool IsExisting { get; private set; }

        public void RegisterAsExisting(int oid)
        {
            IsExisting = true;
            OID = oid;
        }
    }
}
