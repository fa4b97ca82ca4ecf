/*
 * Copies HE7 runoff parameter data objects into the "RunoffParameters" element of the FOG
 * structure. The constructor resolves that element once. Assign then writes one entity's values
 * into a row buffer it is given, with one SetRowValue call per field, so every mapping depends on
 * that field name existing in the element.
 */
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
  /// <summary>
  /// Importer para parámetros de escorrentía HE7.
  /// </summary>
  internal sealed class He7RunoffParametersImporter : He7SingleElementCenteredSectionImporter<Evdania.Extran.Data.DataObjects.AbflussParameterDO>
  {
    /// <summary>
    /// Name is read from the destination element's DBName, so it follows whatever table name the
    /// structure defines for "RunoffParameters".
    /// </summary>
    public He7RunoffParametersImporter(IFogStructure structure) : base(structure)
    {
      ElementToImportInto = Structure["RunoffParameters"];
      Name = ElementToImportInto.DBName;
    }

    /// <summary>
    /// Fills the row but does not store or validate it; each value is written as the entity holds
    /// it.
    /// </summary>
    protected override void Assign(Evdania.Extran.Data.DataObjects.AbflussParameterDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
    {
      ElementToImportInto.SetRowValue(row, "Name", entity.Name);
      ElementToImportInto.SetRowValue(row, "Remark", entity.Kommentar);

      // Campos básicos
      ElementToImportInto.SetRowValue(row, "RunoffCoefficientStart", entity.AbflussbeiwertAnfang);
      ElementToImportInto.SetRowValue(row, "RunoffCoefficientEnd", entity.AbflussbeiwertEnde);
      ElementToImportInto.SetRowValue(row, "DepressionLosses", entity.Muldenverlust);
      ElementToImportInto.SetRowValue(row, "WettingLosses", entity.Benetzungsverlust);
      ElementToImportInto.SetRowValue(row, "StorageCoefficientConstant", entity.SpeicherkonstanteKonstant);
      ElementToImportInto.SetRowValue(row, "CharacteristicRainfall", entity.CharakteristischeRegenspende);
      ElementToImportInto.SetRowValue(row, "StorageCoefficientMin", entity.SpeicherkonstanteMin);
      ElementToImportInto.SetRowValue(row, "StorageCoefficientMax", entity.SpeicherkonstanteMax);
      ElementToImportInto.SetRowValue(row, "WettingStorageStart", entity.BenetzungSpeicherStart);
      ElementToImportInto.SetRowValue(row, "DepressionStorageStart", entity.MuldenauffuellgradStart);

      // Campos categóricos
      ElementToImportInto.SetRowValue(row, "Type", He7NativeDomainsConverter.GetHeAreaType(entity.Typ));
      // Of the categorical fields, only Type goes through He7NativeDomainsConverter; SoilType and
      // InterceptionUsage take Bodenklasse and JahresgangVerluste unchanged.
      ElementToImportInto.SetRowValue(row, "SoilType", entity.Bodenklasse);
      ElementToImportInto.SetRowValue(row, "InterceptionUsage", entity.JahresgangVerluste);

      // Campo numérico
      ElementToImportInto.SetRowValue(row, "DesignRainYieldFactor", entity.Bemessungsregenspende);
    }
  }
}
