/*
 * Plain data holder pairing a manhole's id string with its numeric object id.
 */
namespace FOG.Project.Network
{
    public class NetworkManhole
    {
        public NetworkManhole()
        {
        }

        public NetworkManhole(string id, int oid)
        {
            ID = id;
            OID = oid;
        }

        public string ID { get; set; }
        public int OID { get; set; }
    }
}
