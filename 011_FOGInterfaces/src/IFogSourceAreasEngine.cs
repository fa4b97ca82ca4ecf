/*
 * Source area engine that redeclares CustomManualAssignment with the base interface's own type.
 */
namespace FOG.Interfaces
{
	public interface IFogSourceAreasEngine : IFogSourceOrConsumerAreasEngine
	{
		new IFogManualAssignmentGui CustomManualAssignment { get; }
	}
}
