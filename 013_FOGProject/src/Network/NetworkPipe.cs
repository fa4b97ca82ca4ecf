/*
 * Plain data holder for a pipe: its id and object id, the ids of the manholes at its two ends, and
 * a flag for whether its digitized direction runs against its logical direction.
 */
using AG = ESRI.ArcGIS.Geometry;

namespace FOG.Project.Network
{
    public class NetworkPipe
    {
        public NetworkPipe()
        {
        }

        public NetworkPipe(string id, int oid, string fromManholeId, string toManholeId)
        {
            ID = id;
            OID = oid;
            FromManholeID = fromManholeId;
            ToManholeID = toManholeId;
        }

        public string ID { get; set; }
        public int OID { get; set; }
        public string FromManholeID { get; set; }
        public string ToManholeID { get; set; }
        public bool IsPipeDigitizedAgainstLogicalDirection { get; set; }
    }
}
