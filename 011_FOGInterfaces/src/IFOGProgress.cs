/*
 * Progress callbacks for start, each step and abort; the start and step callbacks return a long.
 */
namespace FOG.Interfaces
{
public interface IFOGProgress
{
	long Started();

	long Stepped();

	void Aborted();
}	
}
