namespace FOG.Interfaces
{
	public interface IFogSourceAreasEngine : IFogSourceOrConsumerAreasEngine
	{
		/// <summary>
		/// Screen used for assigning sources by hand.
		/// </summary>
		IFogManualAssignmentGui CustomManualAssignment { get; }
	}
}
