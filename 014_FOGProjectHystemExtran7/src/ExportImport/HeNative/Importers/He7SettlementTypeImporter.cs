/*
 * Imports HE7 subcatchment data objects into the "Subcatchments" element and collects their
 * pollutant assignments for the "SubcatchmentPollutants" relation. DoImport creates a
 * He7PollutantsWriter, runs the base import, writes the collected pollutants and then discards the
 * writer. Assign feeds that writer, so it only works while DoImport is running.
 */
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers.Auxiliary;
using System.Linq;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
  /// <summary>
  /// Importer for HE7 settlement types (TeileinzugsgebietDO).
  /// </summary>
  internal sealed class He7SettlementTypeImporter : He7SingleElementCenteredSectionImporter<TeileinzugsgebietDO>
  {
    /// <summary>
    /// Exists only during one DoImport call and is null outside it, so Assign called at any other
    /// time would fail here.
    /// </summary>
    private He7PollutantsWriter m_pollutantsWriter;

    /// <summary>
    /// Creates a <see cref="He7SettlementTypeImporter"/>.
    /// </summary>
    /// <param name="structure">Destination FOG structure</param>
    public He7SettlementTypeImporter(IFogStructure structure) : base(structure)
    {
      ElementToImportInto = Structure["Subcatchments"];
    }

    protected override void DoImport(IHe7NativeObjectModel model)
    {
      // The definition maps the writer's roles onto the relation's field names; building it per
      // import gives each run an empty writer.
      m_pollutantsWriter = new He7PollutantsWriter(Structure, new PollutantRelationDefinition()
      {
        NameFieldName = "Name",
        RelationElementName = "SubcatchmentPollutants",
        ParentIdFieldName = "SubcatchmentId",
        PollutantFieldName = "PollutantId",
        ConcentrationFieldName = "Concentration",
        CommentFieldName = "Comment",
        TimePatternFieldName = "TimePatternId"
      });
      base.DoImport(model);
      // Runs after base.DoImport, so it sees everything registered during that import; Context is
      // passed through from this importer.
      m_pollutantsWriter.WritePollutants(model, Context);
      m_pollutantsWriter.Clear();
      m_pollutantsWriter = null;
    }

    protected override void Assign(TeileinzugsgebietDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
    {
      // Campos básicos
      ElementToImportInto.SetRowValue(row, "Name", entity.Name);
      ElementToImportInto.SetRowValue(row, "Remark", entity.Kommentar);

      // Campos principales HE7
      ElementToImportInto.SetRowValue(row, "PopulationDensity", entity.Einwohnerdichte);
      ElementToImportInto.SetRowValue(row, "WaterConsumption", entity.Wasserverbrauch);
      ElementToImportInto.SetRowValue(row, "AverageHourlyUsage", entity.Stundenmittel);
      ElementToImportInto.SetRowValue(row, "InfiltrationWater", entity.Fremdwasseranteil);
      ElementToImportInto.SetRowValue(row, "DryWeatherFlowPatternId", entity.Zeitmuster);

      // Pollutants assignment
      AssignPollutants(entity);
    }

    private void AssignPollutants(TeileinzugsgebietDO entity)
    {
      // An entity with a null or empty Stoffzuordnung still registers its name as a parent, just
      // without properties.
      if (entity.Stoffzuordnung == null || !entity.Stoffzuordnung.Any())
      {
        m_pollutantsWriter.RegisterParentId(entity.Name);
        return;
      }

      foreach (StoffSiedlungstypDO pollutionInfo in entity.Stoffzuordnung)
      {
        // Each pollutant entry is keyed by the subcatchment name, which also becomes
        // PointSourceId; several entries for one subcatchment are all added under that same key.
        var properties = new PollutantProperties()
        {
          Name = pollutionInfo.Name,
          PointSourceId = entity.Name,
          PollutantName = pollutionInfo.Stoff,
          Concentration = pollutionInfo.Konzentration,
          TimePatternId = pollutionInfo.Zeitmuster,
          Comments = pollutionInfo.Kommentar
        };
        m_pollutantsWriter.AddPollutantProperties(entity.Name, properties);
      }
    }
  }
}
