/*
 * Links a runoff source name to a connection point name, read-only.
 */
namespace FOG.Interfaces
{
    public interface IFogReadonlyConnectionTableRow
    {
        IFogRunoffSourceName RunoffSourceName { get;}

        IFogConnectionPointName ConnectionPointName { get;}
    }
}
