/*
 * Copies HE7 2D simulation parameter sets into the "Simulation2DParameters" element, one row per
 * entity. Assign writes the name and file references, the simulation and report timing, the
 * minimum water level and the output switches. Every value passes through unchanged except the
 * output timestep, which is converted to minutes.
 */
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
  /// <summary>
  /// Importador para parámetros de simulación 2D HE7
  /// </summary>
  internal class He7Simulation2DImporter : He7SingleElementCenteredSectionImporter<Evdania.Extran.Data.DataObjects.Extran2DParametersatzDO>
  {
    /// <summary>
    /// Binds the destination element; no Name is assigned.
    /// </summary>
    public He7Simulation2DImporter(IFogStructure structure) : base(structure)
    {
      ElementToImportInto = Structure["Simulation2DParameters"];
    }

    protected override void Assign(Evdania.Extran.Data.DataObjects.Extran2DParametersatzDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
    {
      // Campos básicos
      ElementToImportInto.SetRowValue(row, "Simulation2DParametersetID", entity.Name);
      ElementToImportInto.SetRowValue(row, "Model2DName", entity.ModelName);
      ElementToImportInto.SetRowValue(row, "RainSeries2DName", entity.RainSeriesFileName);
      ElementToImportInto.SetRowValue(row, "ResultDirectory", entity.ResultName);
      // ExtranParametersatz is written as it stands; nothing here checks that it names an existing
      // parameter set.
      ElementToImportInto.SetRowValue(row, "ExtranParameterSet", entity.ExtranParametersatz);

      // Campos principales HE7
      ElementToImportInto.SetRowValue(row, "Simulation2DStart", entity.SimulationAnfang);
      ElementToImportInto.SetRowValue(row, "ReportStart", entity.BerichtAnfang);
      ElementToImportInto.SetRowValue(row, "ReportEnd", entity.BerichtEnde);
      ElementToImportInto.SetRowValue(row, "MinimumWaterlevel", entity.Mindestwasserstand);
      ElementToImportInto.SetRowValue(row, "Start2DLater", entity.Starte2DSpaeter);
      ElementToImportInto.SetRowValue(row, "Comment", entity.Kommentar);

      // Parameters de salida
      ElementToImportInto.SetRowValue(row, "OutputTimestepsActive", entity.Zeitschrittausgabe);
      ElementToImportInto.SetRowValue(row, "OutputVelocity", entity.AusgabeGeschw);
      ElementToImportInto.SetRowValue(row, "OutputVelocityTimestep", entity.ZeitschrittausgabeGeschw);
      // The stored value is a count of minutes, and TotalMinutes keeps fractions, so a 90-second
      // step is written as 1.5 and a 2-hour step as 120.
      ElementToImportInto.SetRowValue(row, "OutputTimestep", entity.Ausgabezeitschritt.TotalMinutes);
      ElementToImportInto.SetRowValue(row, "RelativeWaterlevelAtOutlets", entity.RelativeHoehenAnAuslaessen);
    }
  }
}
