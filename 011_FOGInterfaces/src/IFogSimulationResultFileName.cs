/*
 * Holds the result file of a simulation result as a settable string.
 */
namespace FOG.Interfaces
{
	public interface IFogSimulationResultFileName
	{
		string ResultFile { get; set; }
	}
}
