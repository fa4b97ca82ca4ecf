/*
 * Writes one ZebevParameterSets row per ZebevParametersatzDO, a settings record with no geometry.
 * Most properties go to their column unchanged. Orientierung and System are first translated by
 * He7NativeDomainsConverter, so those two columns hold the converter's results rather than the
 * entity's own values. The importer's Name is taken from the element's DBName, as in the
 * subcatchment pollutant importer.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7ZebevParameterSetImporter : He7SingleElementCenteredSectionImporter<ZebevParametersatzDO>
    {
        public He7ZebevParameterSetImporter(IFogStructure structure) : base(structure)
        {
            ElementToImportInto = Structure["ZebevParameterSets"];
            // This must come after the element lookup, because it reads the element's DBName.
            Name = ElementToImportInto.DBName;
        }

        protected override void Assign(ZebevParametersatzDO entity, IRowBuffer row)
        {
            ElementToImportInto.SetRowValue(row, "Name", entity.Name);
            ElementToImportInto.SetRowValue(row, "Remark", entity.Kommentar);
            ElementToImportInto.SetRowValue(
                row, "SeriesSimOutputFile", entity.SeriensimulationAusgabedatei);
            ElementToImportInto.SetRowValue(row, "RainIntensity", entity.Regenspende);
            ElementToImportInto.SetRowValue(
                row, "DesignFrequency", entity.Bemessungshaeufigkeit);
            ElementToImportInto.SetRowValue(row, "MinRainDuration", entity.MinRegendauer);
            ElementToImportInto.SetRowValue(row, "Reduction", entity.Abminderung);
            ElementToImportInto.SetRowValue(row, "Equation18", entity.Gleichung18);
            ElementToImportInto.SetRowValue(row, "NewDesign", entity.Neubemessung);
            ElementToImportInto.SetRowValue(row, "MinDiameter", entity.Mindestdurchmesser);
            ElementToImportInto.SetRowValue(row, "DegreeOfFilling", entity.Auslastungsgrad);
            ElementToImportInto.SetRowValue(row, "StandardCS", entity.Standardprofile);
            // Orientation is converted inline through the converter instead of being cast to
            // short, so the converter alone decides what value this column gets.
            ElementToImportInto.SetRowValue(
                row, "Orientation",
                He7NativeDomainsConverter.GetHeZeberParameterOrientation(entity.Orientierung));
            ElementToImportInto.SetRowValue(row, "Kostra", entity.Kostra);
            ElementToImportInto.SetRowValue(row, "KostraDataSet", entity.KostraDatensatz);
            ElementToImportInto.SetRowValue(
                row, "MinRunoffCoefficientEnd", entity.MinSpitzenabflussbeiwert);
            ElementToImportInto.SetRowValue(row, "PercSealed", entity.Bebauungsanteil);
            // SewerType also goes through the converter. Passing entity.System directly would
            // store the entity's own value instead of the converted one.
            ElementToImportInto.SetRowValue(
                row, "SewerType", He7NativeDomainsConverter.GetHeSewerSystemType(entity.System));
            // ProfilListe is stored as the CrossSectionListId value as it stands; nothing here
            // looks the list up.
            ElementToImportInto.SetRowValue(
                row, "CrossSectionListId", entity.ProfilListe);
            ElementToImportInto.SetRowValue(row, "ScreenOutput", entity.Bildschirmausgabe);
            ElementToImportInto.SetRowValue(
                row, "ResultsFile", entity.ErgebnisAusgabedatei);
            ElementToImportInto.SetRowValue(row, "UserName", entity.Anwendername);
            ElementToImportInto.SetRowValue(row, "Remark1", entity.Kommentar1);
            ElementToImportInto.SetRowValue(row, "Remark2", entity.Kommentar2);
            ElementToImportInto.SetRowValue(row, "Group", entity.Gruppe);
        }
    }
}
