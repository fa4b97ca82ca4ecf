using System;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Interfaces
{
	/// <summary>
	/// Main object for managing imported results for one project.
	/// Represents a container of imported objects - results.
	/// Also generates results reports.
	/// </summary>
	public interface IFogResultManager
	{
		/// <summary>
		/// Refreshes the list of the results available to user.
		/// </summary>
		void UpdateResultsList();

		/// <summary>
		/// Restores result that was marked as current result in the previous edit session.
		/// </summary>
		void RestoreLastCurrentResult();

		/// <summary>
		/// Gets or sets current result.
		/// </summary>
		IFogResultName Current { get; set; }

		/// <summary>
		/// Occurs when changes in one of the result names has been notified.
		/// </summary>
		event EventHandler CurrentResultManagerObjectChanged;

		/// <summary>
		/// Represents all results imported for current project.
		/// </summary>
		IEnumerable<IFogResultName> ResultManagerObjects { get; }

		/// <summary>
		/// Gets preferable result file extension.
		/// </summary>
		string ResultFileExtension { get; }

		/// <summary>
		/// Gets alternative result file extensions.
		/// </summary>
		string[] AlternativeResultFileExtensions { get; }

		/// <summary>
		/// Imports the given result file. Does nothing if the result was already imported before.
		/// </summary>
		/// <param name="resultFileName">The result file to be imported.</param>
		/// <param name="importOptions">The user input to resolve import issues.</param>
		/// <returns>The summary of the operation indicating the success and any errors or data loss if any.</returns>
		IResultsImportOperationSummary ImportResult(string resultFileName, IResultImportOptions importOptions);

		/// <summary>
		/// Indicates whether new results (already imported in this session) shall be set as the new current result.
		/// </summary>
		bool IsImportedResultCurrentByDefault { get; }

		/// <summary>
		/// Deletes result from the system.
		/// </summary>
		/// <param name="resultName">The result to be deleted.</param>
		void Delete(IFogResultName resultName);

		/// <summary>
		/// Excludes the result from current project, but it's files <strong>aren't</strong> deleted.
		/// </summary>
		/// <param name="resultName">The result to be removed from this project.</param>
		void Exclude(IFogResultName resultName);

		/// <summary>
		/// Removes all results from the project. Results files aren't deleted.
		/// </summary>
		void Clear();

		/// <summary>
		/// Terminates this manager and cleans everything that is related to the results in this project,
		/// eg. removes created results reports dataset.
		/// </summary>
		void Terminate();
		/// <summary>
		/// Shows the dialog for displaying and managing imported results.
		/// </summary>
		void ShowManagerDialog();

		/// <summary>
		/// object for managing layers
		/// </summary>
		IFOGResultLayerManager ResultLayerManager { get; }

		/// <summary>
		/// method for showing layer manager dialog
		/// </summary>
		void ShowLayerManagerDialog();

		/// <summary>
		/// Represents the list of reports associated with the given result, configured in Results Reports dialog.
		/// </summary>
		IFogResultReportsManager ResultReportsManager { get; }

		/// <summary>
		/// Indicates whether the trip or steady file was not imported upon loading to ArcMap.
		/// </summary>
		bool SimulationResultExists { get; }

		/// <summary>
		/// Indicates whether the "Show time series" button shall be enabled/visible in the Results Reports dialog, ie. the file has .dHyd or a similar extension.
		/// </summary>
		bool CanShowTimeSeries { get; }

		/// <summary>
		/// Gets simulation timer to control flow progress during visualization
		/// </summary>
		ISimulationTimer SimulationTimer { get; }

		/// <summary>
		/// Loads results from steady/trip cource to LP dataset.
		/// </summary>
		/// <param name="result">The result to be loaded</param>
		/// <param name="manholeIds">The manhole names</param>
		/// <param name="pipeIds">The pipe names</param>
		void LoadPermanentResultsToLPDataSet(ISimulationResultElementSet result, string[] manholeIds, string[] pipeIds);

		/// <summary>
		/// Loads results from step course to LP dataset
		/// </summary>
		/// <param name="result">The result to be loaded</param>
		/// <param name="manholeIds">The manhole names</param>
		/// <param name="pipeIds">The pipe names</param>
		void LoadCurrentResultsToLPDataSet(ISimulationResultElementSet result, string[] manholeIds, string[] pipeIds);

		/// <summary>
		/// Shows time series for the given element
		/// </summary>
		/// <param name="timeSeriesDescription">Time series to be shown</param>
		/// <param name="id">ID of the element</param>
		void ShowTimeSeries(IFogTimeSeriesDescription timeSeriesDescription, string id);

		/// <summary>
		/// Opens time series viewer
		/// </summary>
		void OpenTimeSeriesViewer();

		/// <summary>
		/// Object for virual pipes representing manhole connections.
		/// </summary>
		IFogPipeDirections PipeDirections { get; }

		/// <summary>
		/// Opens a batch session that ends when disposed.
		/// </summary>
		IDisposable OpenBatchSession();
	}
}
