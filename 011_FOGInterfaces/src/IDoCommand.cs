namespace FOG.Interfaces
{
	/// <summary>
	/// Interface defines methods and properties that must be implemented
	/// by command classes responsible for execution of specific commands
	/// (modeling tasks) initiated from the User interface.
	/// </summary>
public interface IDoCommand
{
	/// <summary>
	/// Executes the command. Returns instance of command class that can
	/// be used by invoker object to take back (undo) sequense of
	/// actions performed while executing the command.
	/// </summary>
	IDoCommand Do();

	/// <summary>
	/// Gets command name (for debugging purposes)
	/// </summary>
	string CommandName
	{
		// Only for diagnostics; execution does not depend on it.
		get;
	}
}
}
