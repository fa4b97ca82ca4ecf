/*
 * Configures the shared exchange node file reader for OUTLET-SURF_NODES.dat files.
 */
namespace FOG.Project.HystemExtran7.FOG2DTools.ElevationConsistency
{
    internal class OutletFileReader : ExchangeNodeFileReader
    {
        public OutletFileReader()
            : base("OUTLET-SURF_NODES.dat", 6, 1)
        {
        }
    }
}
