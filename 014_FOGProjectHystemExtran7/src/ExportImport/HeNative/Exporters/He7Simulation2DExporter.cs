/*
 * Copies each 2D simulation parameter row onto an Extran2DParametersatzDO. It carries the names of
 * the 2D model, rain series file, result directory and linked Extran parameter set. It also
 * carries the simulation and report times, the output switches and the minimum water level.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal class He7Simulation2DExporter : He7IndependentElementExporter<Extran2DParametersatzDO>
    {
        public He7Simulation2DExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure[He7StructureConstants.Simulation2DParameterSet.ELEMENT_NAME];
        }

        protected override void Assign(Extran2DParametersatzDO entity, IRowBuffer row)
        {
            // The four name fields are plain strings that refer to other objects; they are not
            // resolved or checked here.
            entity.ModelName = ExportedElement.GetRowValue<string>(row, "Model2DName");
            entity.RainSeriesFileName = ExportedElement.GetRowValue<string>(row, "RainSeries2DName");
            entity.ResultName = ExportedElement.GetRowValue<string>(row, "ResultDirectory");
            entity.ExtranParametersatz = ExportedElement.GetRowValue<string>(row, "ExtranParameterSet");
            // The times use the OrDefault getter, so a missing start or report time receives that
            // getter's default instead of staying null.
            entity.SimulationAnfang = ExportedElement.GetRowValueOrDefault<System.DateTime>(row, "Simulation2DStart");
            entity.BerichtAnfang = ExportedElement.GetRowValueOrDefault<System.DateTime>(row, "ReportStart");
            entity.BerichtEnde = ExportedElement.GetRowValueOrDefault<System.DateTime>(row, "ReportEnd");
            entity.Mindestwasserstand = ExportedElement.GetRowValueOrDefault<double>(row, "MinimumWaterlevel");
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Comment");
            // Three separate switches cover timestep output, velocity per timestep and velocity
            // output, each mapped to its own entity flag.
            entity.Starte2DSpaeter = ExportedElement.GetRowValueOrDefault<bool>(row, "Start2DLater");
            entity.Zeitschrittausgabe = ExportedElement.GetRowValueOrDefault<bool>(row, "OutputTimestepsActive");
            entity.ZeitschrittausgabeGeschw = ExportedElement.GetRowValueOrDefault<bool>(row, "OutputVelocityTimestep");
            entity.AusgabeGeschw = ExportedElement.GetRowValueOrDefault<bool>(row, "OutputVelocity");
            // The stored number is taken as minutes; for example, 15 becomes a TimeSpan of
            // 00:15:00.
            entity.Ausgabezeitschritt = System.TimeSpan.FromMinutes(ExportedElement.GetRowValueOrDefault<double>(row, "OutputTimestep"));
            entity.RelativeHoehenAnAuslaessen = ExportedElement.GetRowValueOrDefault<bool>(row, "RelativeWaterlevelAtOutlets");
        }
    }
}
