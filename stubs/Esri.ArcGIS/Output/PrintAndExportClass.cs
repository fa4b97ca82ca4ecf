// Stands in for the ArcObjects library ESRI.ArcGIS.Output (PrintAndExportClass).
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Output
{
    /// <summary>Exports a view: the view is drawn and what it drew is written to the export's file.</summary>
    public class PrintAndExportClass : IPrintAndExport
    {
        public void Export(IActiveView pActiveView, IExport pExport, double outputResolution, bool clipToGraphicsExtent, ITrackCancel pTrackCancel)
        {
            pExport.Resolution = outputResolution;
            pActiveView.Refresh();
            var display = pActiveView.ScreenDisplay as ESRI.ArcGIS.Display.DisplayClass;
            var lines = display?.Drawn.Select(d => d.Value.GeometryType + " " + d.Value.Envelope.XMin + " " + d.Value.Envelope.YMin) ?? Enumerable.Empty<string>();
            System.IO.File.WriteAllLines(pExport.ExportFileName, lines);
        }
    }
}
