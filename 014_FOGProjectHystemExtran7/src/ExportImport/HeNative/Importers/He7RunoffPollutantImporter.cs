/*
 * Copies HE7 pollutant parameter data objects into the "RunoffPollutants" element. The constructor
 * binds the destination element. Assign maps one entity onto a supplied row buffer: the name and
 * remark, the AbflussParameter and Stoffgroesse values, the mode, and the concentration and
 * potential values.
 */
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
  /// <summary>
  /// Importador para contaminantes de escorrentía HE7
  /// </summary>
  internal sealed class He7RunoffPollutantImporter : He7SingleElementCenteredSectionImporter<Evdania.Extran.Data.DataObjects.StoffgroesseParameterDO>
  {
    /// <summary>
    /// Unlike the runoff parameter importer, no Name is set here; only the destination element is
    /// chosen.
    /// </summary>
    public He7RunoffPollutantImporter(IFogStructure structure) : base(structure)
    {
      ElementToImportInto = Structure["RunoffPollutants"];
    }

    protected override void Assign(Evdania.Extran.Data.DataObjects.StoffgroesseParameterDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
    {
      // Campos básicos
      ElementToImportInto.SetRowValue(row, "Name", entity.Name);
      ElementToImportInto.SetRowValue(row, "Remark", entity.Kommentar);

      // Campos principales
      ElementToImportInto.SetRowValue(row, "RunoffParamId", entity.AbflussParameter);
      // RunoffParamId and PollutantId receive AbflussParameter and Stoffgroesse unchanged; nothing
      // here checks that matching rows exist.
      ElementToImportInto.SetRowValue(row, "PollutantId", entity.Stoffgroesse);
      // Modus is the only value converted, through He7NativeDomainsConverter, before it is
      // written.
      ElementToImportInto.SetRowValue(row, "Mode", He7NativeDomainsConverter.GetHeRunoffPollutantMode(entity.Modus));

      // Concentraciones
      ElementToImportInto.SetRowValue(row, "ConcentrationRain", entity.Regenwasserkonzentration);
      // The three category concentrations go to separate fields, one per Kat property, alongside
      // the plain ConcentrationRain value.
      ElementToImportInto.SetRowValue(row, "ConcentrationRainCat1", entity.RegenwasserkonzentrationKat1);
      ElementToImportInto.SetRowValue(row, "ConcentrationRainCat2", entity.RegenwasserkonzentrationKat2);
      ElementToImportInto.SetRowValue(row, "ConcentrationRainCat3", entity.RegenwasserkonzentrationKat3);
      ElementToImportInto.SetRowValue(row, "PollutantErosion", entity.Schmutzabtrag);

      // Potenciales
      ElementToImportInto.SetRowValue(row, "PollutionPotentialMax", entity.SchmutzfrachtpotenzialMax);
      ElementToImportInto.SetRowValue(row, "PollutionPotentialStart", entity.SchmutzfrachtpotenzialStart);
      ElementToImportInto.SetRowValue(row, "AccumulationRate", entity.Akkumulationsrate);
      ElementToImportInto.SetRowValue(row, "ErosionRate", entity.Abtragsrate);
      ElementToImportInto.SetRowValue(row, "ConcentrationDry", entity.Trockenwetterkonzentration);
    }
  }
}
