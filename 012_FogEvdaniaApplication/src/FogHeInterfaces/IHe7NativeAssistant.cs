namespace FogHeInterfaces
{
	/// <summary>
	/// An assistant or dialog workflow of the simulation's own editors, run on the current project.
	/// </summary>
	public interface IHe7NativeAssistant
	{
		void Run();
	}
}
