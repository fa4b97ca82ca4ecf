/*
 * Adds Hystem-Extran 7 checks to the base smart import pre-validation. Manholes and point sources
 * imported from a plain table rather than a feature class carry no geometry, so both coordinate
 * fields must be mapped. A missing mapping adds a message to the result returned by the base
 * validator and does not stop validation.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.DataTransfer;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
  /// <summary>
  /// Represents the <see cref="IFogProjectDataImportPreValidator"/>
  /// for the Smart Importer process in the Hystem-Extran 7 product.
  /// </summary>
  /// <seealso cref="FOG.Project.DataTransfer.SmartImportPreValidator" />
  /// <seealso cref="IFogProjectDataImportPreValidator" />
  internal class He7SmartImportPreValidator : SmartImportPreValidator
  {
    /// <inheritdoc/>
    public override IFogDatabasePreImportValidationResult ValidateImport(
      IFogProjectDataImportWorkspace source,
      IFogProjectDataImportParameters parameters,
      IFogProgressBar progressBar)
    {
      IFogDatabasePreImportValidationResult validationResult = base.ValidateImport(source, parameters, progressBar);
      var associatedTables = parameters.Associations;
      if (associatedTables.ContainsKey("Manhole"))
      {
        var info = associatedTables["Manhole"];
        if (!(info.CorrespondingTable is IFeatureClass))
        {
          // Map is keyed by the ESRI name of the FOG field. When there is no entry, TryGetValue
          // leaves the out value null, which counts as unmapped. For example, if XCoord is mapped
          // but YCoord is absent, yCoord is null and the message is added.
          info.Map.TryGetValue(info.FogElement.Fields.FindESRIName("XCoord"), out var xCoord);
          info.Map.TryGetValue(info.FogElement.Fields.FindESRIName("YCoord"), out var yCoord);
          if (string.IsNullOrEmpty(xCoord) || string.IsNullOrEmpty(yCoord))
          {
            validationResult.AddMessage(Resources.CANNOT_IMPORT_MANHOLES_FROM_PURE_TABLE_WITHOUT_COORDINATES_MAPPED);
          }
        }
      }
      // This is the same check as for manholes, with its own message.
      if (associatedTables.ContainsKey("PointSource"))
      {
        var info = associatedTables["PointSource"];
        if (!(info.CorrespondingTable is IFeatureClass))
        {
          info.Map.TryGetValue(info.FogElement.Fields.FindESRIName("XCoord"), out var xCoord);
          info.Map.TryGetValue(info.FogElement.Fields.FindESRIName("YCoord"), out var yCoord);
          if (string.IsNullOrEmpty(xCoord) || string.IsNullOrEmpty(yCoord))
          {
            validationResult.AddMessage(Resources.CANNOT_IMPORT_POINT_SOURCES_FROM_PURE_TABLE_WITHOUT_COORDINATES_MAPPED);
          }
        }
      }
      return validationResult;
    }
  }
}
