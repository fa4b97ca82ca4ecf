/*
 * Copies one row of the ZebevParameterSets element into a native ZebevParametersatzDO, column by
 * column, in Assign. Text columns use GetRowValue, several optional numbers use
 * GetNullableRowValue, and flags and the remaining numbers use GetRowValueOrDefault. The two enum
 * columns, orientation and sewer type, are read as FOG enums and turned into native values by
 * He7NativeDomainsConverter.
 */
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters.Auxiliary;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal sealed class He7ZebevParameterSetExporter
        : He7IndependentElementExporter<ZebevParametersatzDO>
    {
        public He7ZebevParameterSetExporter(Interfaces.IFogProject project) : base(project)
        {
            // Assign reads every column through ExportedElement, so it has to be set before any
            // row is exported.
            ExportedElement = Structure["ZebevParameterSets"];
        }

        protected override void Assign(ZebevParametersatzDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Remark");
            entity.SeriensimulationAusgabedatei = ExportedElement.GetRowValue<string>(row, "SeriesSimOutputFile");
            entity.Regenspende = ExportedElement.GetNullableRowValue<double>(row, "RainIntensity");
            entity.Bemessungshaeufigkeit = ExportedElement.GetRowValueOrDefault<double>(row, "DesignFrequency");
            entity.MinRegendauer = ExportedElement.GetNullableRowValue<double>(row, "MinRainDuration");
            entity.Abminderung = ExportedElement.GetRowValueOrDefault<bool>(row, "Reduction");
            entity.Gleichung18 = ExportedElement.GetRowValueOrDefault<bool>(row, "Equation18");
            entity.Neubemessung = ExportedElement.GetRowValueOrDefault<bool>(row, "NewDesign");
            // MinDiameter is read as a nullable int, the only integer column here; the other
            // numbers are doubles.
            entity.Mindestdurchmesser = ExportedElement.GetNullableRowValue<int>(row, "MinDiameter");
            entity.Auslastungsgrad = ExportedElement.GetNullableRowValue<double>(row, "DegreeOfFilling");
            entity.Standardprofile = ExportedElement.GetRowValueOrDefault<bool>(row, "StandardCS");
            // The stored value is read as He7ZebevParameterOrientation, and the native property
            // receives the converter's result rather than the FOG enum.
            entity.Orientierung = He7NativeDomainsConverter.GetNativeHe7ZeberParameterOrientation(ExportedElement.GetRowValueOrDefault<He7ZebevParameterOrientation>(row, "Orientation"));
            entity.Kostra = ExportedElement.GetRowValueOrDefault<bool>(row, "Kostra");
            entity.KostraDatensatz = ExportedElement.GetRowValue<string>(row, "KostraDataSet");
            entity.MinSpitzenabflussbeiwert = ExportedElement.GetRowValueOrDefault<double>(row, "MinRunoffCoefficientEnd");
            entity.Bebauungsanteil = ExportedElement.GetRowValueOrDefault<double>(row, "PercSealed");
            // SewerType follows the same pattern through HeSewerType and
            // GetNativeHe7SewerSystemType.
            entity.System = He7NativeDomainsConverter.GetNativeHe7SewerSystemType(ExportedElement.GetRowValueOrDefault<HeSewerType>(row, "SewerType"));
            entity.ProfilListe = ExportedElement.GetRowValue<string>(row, "CrossSectionListId");
            entity.Bildschirmausgabe = ExportedElement.GetRowValueOrDefault<bool>(row, "ScreenOutput");
            entity.ErgebnisAusgabedatei = ExportedElement.GetRowValue<string>(row, "ResultsFile");
            entity.Anwendername = ExportedElement.GetRowValue<string>(row, "UserName");
            entity.Kommentar1 = ExportedElement.GetRowValue<string>(row, "Remark1");
            entity.Kommentar2 = ExportedElement.GetRowValue<string>(row, "Remark2");
            entity.Gruppe = ExportedElement.GetRowValue<string>(row, "Group");
        }
    }
}
