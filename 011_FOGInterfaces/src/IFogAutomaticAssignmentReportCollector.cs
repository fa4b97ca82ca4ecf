/*
 * Carries one flag telling whether sources with empty names were skipped.
 */
namespace FOG.Interfaces
{
	public interface IFogAutomaticAssignmentReportCollector
	{
		bool WereSourcesWithEmptyNamesFoundAndIgnored { get; set; }
	}
}
