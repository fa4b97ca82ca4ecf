/*
 * Starts and stops one child process and reports what it sends through events: progress, state,
 * warnings, errors, geometry for the map, its finish and its exit.
 */
namespace Fog.Project.HE7Flooding2D
{
//------------------------------------------------------------------------------------------
public interface IProcessStarter
{
	event ProgressEventHandler ProgressChanged;
	event MessageEventHandler StateChanged;
	event MessageEventHandler ErrorOccured;
	event MessageEventHandler WarningOccured;
	event GisEventHandler GisData;
	event MessageEventHandler Finished;
	event MessageEventHandler Exited;
	/// <summary>
	/// True shows a window for the child process.
	/// </summary>
	bool Start(bool visible_ = true);
	void Kill();
	bool IsRunning { get; }
	string Name { get; }
	int Id { get; }
}
}
