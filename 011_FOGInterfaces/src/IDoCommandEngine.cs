namespace FOG.Interfaces
{
	/// <summary>
	/// Command engine, coordinates execution of commands
	/// and provides mechanism for Undo/Redo functionality
	/// </summary>
public interface IDoCommandEngine
{
	/// <summary>
	/// Executes specified command, digestes Undo command produced
	/// and keeps track of commands needed for Undo/Redo
	/// </summary>
	/// <param name="command">Don command to execute</param>
	/// <param name="scaling">Specifies wether progress dialog should support scaling</param>
	void DoCommand(IDoCommand command, bool scaling);
}
}
