/*
 * A collection of tasks, reached by index or by task ID.
 */
namespace FOG.Interfaces
{
public interface IFOGTasks
{
	bool Contains(string name);

	void Clear();

	int Count { get ; }

	IFogTask GetTask(int index);

	void AddTask(IFogTask task);

	IFogTask GetTaskByID(string taskId);
}    
}
