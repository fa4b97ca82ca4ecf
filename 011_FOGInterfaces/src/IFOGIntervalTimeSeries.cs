/*
 * Reduces a series' step pattern or duration pattern to a new value, and returns a bool.
 */
namespace FOG.Interfaces
{
public interface IFOGIntervalTimeSeries
{
	bool ReduceStepPattern(double newTimeStep);

	bool ReduceDurationPattern(double newTimeDuration);
}
}
