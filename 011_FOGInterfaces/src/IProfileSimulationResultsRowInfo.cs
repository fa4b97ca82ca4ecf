/*
 * A table row info that can be updated from a simulation result element.
 */
namespace FOG.Interfaces
{
    public interface IProfileSimulationResultsRowInfo : IProfileTableRowInfo
    {
        void UpdateRowInfo(IFOGBaseResultElement resultElement);
    }
}
