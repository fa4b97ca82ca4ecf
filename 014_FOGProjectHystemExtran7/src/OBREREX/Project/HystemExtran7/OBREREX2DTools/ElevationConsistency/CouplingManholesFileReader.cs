/*
 * Supplies the base exchange-node reader with a fixed data file name and two fixed integer
 * arguments.
 */
namespace FOG.Project.HystemExtran7.FOG2DTools.ElevationConsistency
{
  internal class CouplingManholesFileReader : ExchangeNodeFileReader
  {
    public CouplingManholesFileReader()
      : base("SEWER-SURF_NODES.dat", 12, 2)
    {
    }
  }

}
