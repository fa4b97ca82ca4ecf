/*
 * Exports pollutant categories from the Pollutants element into StoffgroesseDO entities. It copies
 * the remark and the concentration, pollution-load, accumulation, erosion and decay values of each
 * row. Unlike the point-source exporter, it does not override SupportsGroupFiltering and sets no
 * insert or update rules of its own.
 */
using ESRI.ArcGIS.Geodatabase;
using Evdania.Extran.Data.DataObjects;
using FOG.Project.HystemExtran7.ExportImport.HeNative;
using FOG.Interfaces;
using FOG.Common;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
	internal sealed class He7PollutantExporter : He7IndependentElementExporter<StoffgroesseDO>
	{
		public He7PollutantExporter(IFogProject project) : base(project)
		{
			ExportedElement = Structure["Pollutants"];
		}

		protected override void Assign(StoffgroesseDO entity, IRowBuffer row)
		{
			// The remark is read as a plain string, and every other column is read as a double
			// through GetRowValueOrDefault.
			entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Remark");
			entity.Regenwasserkonzentration = ExportedElement.GetRowValueOrDefault<double>(row, "RainWaterConcentration");
			entity.Trockenwetterkonzentration = ExportedElement.GetRowValueOrDefault<double>(row, "DryWeatherConcentration");
			entity.SchmutzfrachtpotenzialStart = ExportedElement.GetRowValueOrDefault<double>(row, "PotentialPollutionLoadStart");
			entity.SchmutzfrachtpotenzialMax = ExportedElement.GetRowValueOrDefault<double>(row, "PotentialPollutionLoadMax");
			entity.Akkumulationsrate = ExportedElement.GetRowValueOrDefault<double>(row, "AccumulationRate");
			entity.Abtragsrate = ExportedElement.GetRowValueOrDefault<double>(row, "ErrosionRate");
			entity.Grundwasserkonzentration = ExportedElement.GetRowValueOrDefault<double>(row, "GroundwaterConcentration");
			entity.Abklingfaktor = ExportedElement.GetRowValueOrDefault<double>(row, "DecayFactor");
		}
	}
}
