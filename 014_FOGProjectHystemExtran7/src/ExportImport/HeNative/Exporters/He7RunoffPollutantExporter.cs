/*
 * Builds a StoffgroesseParameterDO for each runoff-pollutant row. It links a runoff parameter set
 * to a pollutant by their ids and copies concentrations, erosion and accumulation values. Every
 * numeric column goes through the OrDefault getter, and the mode is mapped from the project enum
 * to the native one.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal sealed class He7RunoffPollutantExporter : He7IndependentElementExporter<StoffgroesseParameterDO>
    {
        public He7RunoffPollutantExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure[He7StructureConstants.RunoffPollutants.ELEMENT_NAME];
        }

        protected override void Assign(StoffgroesseParameterDO entity, IRowBuffer row)
        {
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Remark");
            // Both links are stored as id strings taken straight from the row; nothing here checks
            // that the referenced runoff parameter or pollutant exists in the model.
            entity.AbflussParameter = ExportedElement.GetRowValue<string>(row, "RunoffParamId");
            entity.Stoffgroesse = ExportedElement.GetRowValue<string>(row, "PollutantId");
            // Mode is read as the project-side He7RunoffPollutantMode and converted by
            // He7NativeDomainsConverter to the native value.
            entity.Modus = He7NativeDomainsConverter.GetNativeHe7RunoffPollutantMode(ExportedElement.GetRowValueOrDefault<He7RunoffPollutantMode>(row, "Mode"));
            // The general rain concentration and the three category concentrations are separate
            // columns, and all four are copied whatever the mode is.
            entity.Regenwasserkonzentration = ExportedElement.GetRowValueOrDefault<double>(row, "ConcentrationRain");
            entity.RegenwasserkonzentrationKat1 = ExportedElement.GetRowValueOrDefault<double>(row, "ConcentrationRainCat1");
            entity.RegenwasserkonzentrationKat2 = ExportedElement.GetRowValueOrDefault<double>(row, "ConcentrationRainCat2");
            entity.RegenwasserkonzentrationKat3 = ExportedElement.GetRowValueOrDefault<double>(row, "ConcentrationRainCat3");
            entity.Schmutzabtrag = ExportedElement.GetRowValueOrDefault<double>(row, "PollutantErosion");
            entity.SchmutzfrachtpotenzialMax = ExportedElement.GetRowValueOrDefault<double>(row, "PollutionPotentialMax");
            entity.SchmutzfrachtpotenzialStart = ExportedElement.GetRowValueOrDefault<double>(row, "PollutionPotentialStart");
            entity.Akkumulationsrate = ExportedElement.GetRowValueOrDefault<double>(row, "AccumulationRate");
            entity.Abtragsrate = ExportedElement.GetRowValueOrDefault<double>(row, "ErosionRate");
            // The dry weather concentration is the last column mapped; any further pollutant
            // column needs its own assignment here.
            entity.Trockenwetterkonzentration = ExportedElement.GetRowValueOrDefault<double>(row, "ConcentrationDry");
        }
    }
}
