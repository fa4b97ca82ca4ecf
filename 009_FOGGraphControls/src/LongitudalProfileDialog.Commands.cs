/*
 * Runs the profile's edit commands from outside the dialog: each Run method builds one command,
 * passes it to ExecuteCommand and returns the result. Commands from the project's factory get
 * fixed defaults: assignments update only not-measured values, and interpolation fills
 * not-measured values from measured ones. The two status changes are built here directly, from the
 * engine type and the precision of the project structure. m_project must be set before any command
 * runs, since the factory and the precision are read from it.
 */
using FOG.Interfaces;
using FOG.Project.Profile.Commands.Interpolate;
using FOG.Project.Settings;

namespace FOG.GraphControls
{
	/// <summary>
	/// Команды окна продольного профиля, которые вызываются извне: каждая создается фабрикой команд проекта
	/// и выполняется через ExecuteCommand.
	/// </summary>
	public partial class LongitudalProfileDialog : ILongitudalProfileDialog
	{
		/// <summary>
		/// Вызовы без параметров не меняют измеренные значения.
		/// </summary>
		private const AssignmentMode DEFAULT_ASSIGNMENT_MODE = AssignmentMode.UpdateNotMeasuredValues;
		/// <summary>
		/// Interpolation calls without parameters fill not-measured values from measured ones.
		/// </summary>
		private const InterpolationMode DEFAULT_INTERPOLATION_MODE = InterpolationMode.NotMeasuredFromMeasured;

		/// <summary>
		/// Explicit interface member that maps onto the dialog's own CurrentProject property.
		/// </summary>
		IFogProject ILongitudalProfileDialog.CurrentProject
		{
			get { return CurrentProject; }
			set { CurrentProject = value; }
		}

		/// <summary>
		/// Read on every call, so commands always come from the current project's factory.
		/// </summary>
		private ILongitudalProfileDialogCommandsFactory CommandsFactory
		{
			get { return m_project.LongitudalProfileDialogCommandsFactory; }
		}

		public ICommandResult RunCommandTopManholeToGroundLevel()
		{
			return ExecuteCommand(CommandsFactory.CreateCommandTopManholeToGroundLevel(DEFAULT_ASSIGNMENT_MODE));
		}

		public ICommandResult RunCommandBottomManholeToGroundLevel(double height)
		{
			return ExecuteCommand(CommandsFactory.CreateCommandBottomManholeToGroundLevel(height, DEFAULT_ASSIGNMENT_MODE));
		}

		public ICommandResult RunCommandHightManholeByBottom(double height)
		{
			return ExecuteCommand(CommandsFactory.CreateCommandHightManholeByBottom(height, DEFAULT_ASSIGNMENT_MODE));
		}

		public ICommandResult RunCommandHightManholeByTop(double height)
		{
			return ExecuteCommand(CommandsFactory.CreateCommandHightManholeByTop(height, DEFAULT_ASSIGNMENT_MODE));
		}

		public ICommandResult RunCommandBottomManholeToPipes()
		{
			// Both extra flags are passed as false for every call from outside.
			return ExecuteCommand(CommandsFactory.CreateCommandBottomManholeToPipes(DEFAULT_ASSIGNMENT_MODE, false, false));
		}

		public ICommandResult RunCommandPipesToBottomManhole()
		{
			return ExecuteCommand(CommandsFactory.CreateCommandPipesToBottomManhole(DEFAULT_ASSIGNMENT_MODE, false));
		}

		public ICommandResult RunCommandInterpolateTopManhole()
		{
			return ExecuteCommand(CommandsFactory.CreateCommandInterpolateTopManhole(DEFAULT_INTERPOLATION_MODE));
		}

		public ICommandResult RunCommandInterpolateBottomManhole()
		{
			return ExecuteCommand(CommandsFactory.CreateCommandInterpolateBottomManhole(DEFAULT_INTERPOLATION_MODE));
		}

		public ICommandResult RunCommandInterpolateTopPipe()
		{
			return ExecuteCommand(CommandsFactory.CreateCommandInterpolateTopPipe(DEFAULT_INTERPOLATION_MODE));
		}

		public ICommandResult RunCommandInterpolateBottomPipe()
		{
			return ExecuteCommand(CommandsFactory.CreateCommandInterpolateBottomPipe(DEFAULT_INTERPOLATION_MODE));
		}

		public ICommandResult RunCommandChangeManholeStatus(fogMeasurementTypes fromStatus, fogMeasurementTypes toStatus)
		{
			// Built here rather than by the factory; the precision is read from the current
			// project's structure on each call.
			var command = new ChangeManholeStatusCommand(m_engineType, FogPrecisionProvider.GetPrecision(m_project.Structure))
			{
				From = fromStatus,
				To = toStatus
			};
			return ExecuteCommand(command);
		}

		public ICommandResult RunCommandChangePipesStatus(fogMeasurementTypes fromStatus, fogMeasurementTypes toStatus)
		{
			// Built the same way as the manhole status command, but for pipes.
			var command = new ChangePipesStatusCommand(m_engineType, FogPrecisionProvider.GetPrecision(m_project.Structure))
			{
				From = fromStatus,
				To = toStatus
			};
			return ExecuteCommand(command);
		}
	}
}
