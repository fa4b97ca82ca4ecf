/*
 * Exports flow patterns from a dry weather flow dataset rather than from single rows. DoExport
 * caches existing ids and loads the dataset once with failures removed. A duplicate-id failure
 * aborts the export; otherwise the dataset is loaded again. Each pattern then creates or updates a
 * time pattern entity keyed by its name, and progress advances once per pattern. Only enabled
 * variations overwrite the entity's factor lists.
 */
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.Geodatabase;

using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow;
using FOG.Project.Objects.Row;
using FOG.Project.Objects.RowDataset;

using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
	internal sealed class He7DryWeatherFlowExporter : He7IndependentElementExporter<ZeitmusterDO>
	{
		#region Constructors

		public He7DryWeatherFlowExporter(IFogProject project) : base(project)
		{
			ExportedElement = project.Structure["FlowPatterns"];
		}

		#endregion

		#region Methods

		protected override void DoExport(IHe7NativeObjectModel model)
		{
			// Done before the loop that asks CanInsert and CanUpdate about each pattern name.
			CacheExistingIds(model);
			var dataset = new He7DryWeatherFlowDataset(Structure);
			var loadingError = dataset.LoadDataRemovingFailures();

			// loadingError is null when nothing failed, and the null-conditional then yields null
			// so no exception is thrown. Only NotUniqueIdException failures stop the export; other
			// loading failures are not raised here.
			var notUniqueIdError = loadingError?.Errors
				.FirstOrDefault(f => f.LoadingException is NotUniqueIdException);
			if (notUniqueIdError != null)
			{
				throw new FogValidationException(notUniqueIdError.LoadingException.Message);
			}

			dataset.LoadData();

			foreach (var dwfPattern in dataset.Items)
			{
				// Insert is tried before update. A name allowed for neither is skipped, but the
				// progress step below still runs for it.
				if (CanInsert(dwfPattern.Name))
				{
					var entity = model.CreateEntity<ZeitmusterDO>(dwfPattern.Name);
					Assign(entity, dwfPattern);
				}
				else if (CanUpdate(dwfPattern.Name))
				{
					var entity = model.GetEntity<ZeitmusterDO>(dwfPattern.Name);
					Assign(entity, dwfPattern);
				}

				ProgressDialog.Step();
			}
		}

		/// <summary>
		/// Left empty because this DoExport does not call the base export and assigns from dataset
		/// patterns instead.
		/// </summary>
		protected override void Assign(ZeitmusterDO entity, IRowBuffer row)
		{
		}

		private void Assign(ZeitmusterDO entity, IHe7DryWeatherFlow dwfPattern)
		{
			entity.Kommentar = dwfPattern.Comment;

			// A disabled variation leaves the entity's existing factor list unchanged rather than
			// clearing it.
			if (dwfPattern.HourlyVariation.Enabled)
			{
				entity.FaktorStunde = new List<double>(dwfPattern.HourlyVariation.Select(stepFactor => stepFactor.Value));
			}

			if (dwfPattern.HourlyWeekendVariation.Enabled)
			{
				entity.FaktorStundeWochenende =
					new List<double>(dwfPattern.HourlyWeekendVariation.Select(stepFactor => stepFactor.Value));
			}

			if (dwfPattern.DailyVariation.Enabled)
			{
				entity.FaktorWochentag = new List<double>(dwfPattern.DailyVariation.Select(stepFactor => stepFactor.Value));
			}

			if (dwfPattern.MonthlyVariation.Enabled)
			{
				entity.FaktorMonat = new List<double>(dwfPattern.MonthlyVariation.Select(stepFactor => stepFactor.Value));
			}
		}

		#endregion
	}
}
