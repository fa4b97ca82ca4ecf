/*
 * Runs a longitudinal profile command and returns its ICommandResult; Mode is a write-only chart
 * tool code.
 */
namespace FOG.Interfaces
{
    public interface ILongitudalProfileDialogCommands
    {
        ICommandResult ExecuteCommand(ILongitudalProfileCommand command);

        FogChartToolCode Mode { set;}
    }
}
