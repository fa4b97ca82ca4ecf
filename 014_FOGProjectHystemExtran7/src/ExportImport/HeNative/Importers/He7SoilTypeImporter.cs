/*
 * Copies HE7 soil class data objects into the "SoilTypes" element, writing the name, the remark
 * and the infiltration, decay, regeneration and saturation values unchanged.
 */
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
  /// <summary>
  /// Importador para tipos de suelo HE7
  /// </summary>
  internal class He7SoilTypeImporter : He7SingleElementCenteredSectionImporter<Evdania.Extran.Data.DataObjects.BodenklasseDO>
  {
    public He7SoilTypeImporter(IFogStructure structure) : base(structure)
    {
      ElementToImportInto = Structure["SoilTypes"];
    }

    /// <summary>
    /// Only fills the row; SoilTypeID takes the entity Name, so that field carries the identifier.
    /// </summary>
    protected override void Assign(Evdania.Extran.Data.DataObjects.BodenklasseDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
    {
      // Campos básicos
      ElementToImportInto.SetRowValue(row, "SoilTypeID", entity.Name);
      ElementToImportInto.SetRowValue(row, "Remark", entity.Kommentar);

      // Campos principales HE7
      ElementToImportInto.SetRowValue(row, "InfiltrationRateStart", entity.InfiltrationsrateAnfang);
      // Three separate infiltration rates are kept: InfiltrationsrateAnfang, InfiltrationsrateEnde
      // and InfiltrationsrateStart, with the last going to InfiltrationRateSimStart.
      ElementToImportInto.SetRowValue(row, "InfiltrationRateEnd", entity.InfiltrationsrateEnde);
      ElementToImportInto.SetRowValue(row, "InfiltrationRateSimStart", entity.InfiltrationsrateStart);
      ElementToImportInto.SetRowValue(row, "DecayConstant", entity.Rueckgangskonstante);
      ElementToImportInto.SetRowValue(row, "RegenerationConstant", entity.Regenerationskonstante);
      ElementToImportInto.SetRowValue(row, "SaturationWaterContent", entity.Saettigungswassergehalt);
    }
  }
}
