using System.Collections.Generic;

namespace FOG.Interfaces
{
	/// <summary>
	/// Runs simulations and manages their results.
	/// </summary>
	public interface IFogSimulation
	{
		/// <summary>
		/// Tables that a simulation reads as its base input.
		/// </summary>
		IList<string> BaseSimulationTableNames { get; }
		IFogResultManager ResultManager { get; }
		void StartSimulation();
		void Import(IFogProject project);
		void Export(IFogProject project);
		/// <summary>
		/// Exports a group of module elements to a file.
		/// </summary>
		void ExportGroup();
		/// <summary>
		/// Parameter dialogs the simulation offers for the named group; empty when it has none.
		/// </summary>
		IList<IParameterDialog> GetParameterDialogItems(string groupName);
		IFogWindowCollection TimeSeriesViewerWindows { get; }
		IFogTimeSeriesViewer TimeSeriesViewer { get; }
		/// <summary>
		/// Raised when a simulation starts and when it finishes.
		/// </summary>
		event StartSimulationEventHandler OnStartSimulation;
		event FinishSimulationEventHandler OnFinishSimulation;
	}
}
