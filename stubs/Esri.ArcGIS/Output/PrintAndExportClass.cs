// Stands in for the ArcObjects library ESRI.ArcGIS.Output (PrintAndExportClass).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Output
{
    /// <summary>
    /// Exports a view: the view is drawn and what it drew is written to the export's file; a PNG export
    /// writes a picture of its pixel bounds with the shapes drawn where the view shows them.
    /// </summary>
    public class PrintAndExportClass : IPrintAndExport
    {
        public void Export(IActiveView pActiveView, IExport pExport, double outputResolution, bool clipToGraphicsExtent, ITrackCancel pTrackCancel)
        {
            pExport.Resolution = outputResolution;
            pActiveView.Refresh();
            var display = pActiveView.ScreenDisplay as ESRI.ArcGIS.Display.DisplayClass;
            if (pExport is ExportPNG)
            {
                WritePicture(pActiveView, display, pExport);
                return;
            }
            var lines = display?.Drawn.Select(d => d.Value.GeometryType + " " + d.Value.Envelope.XMin + " " + d.Value.Envelope.YMin) ?? Enumerable.Empty<string>();
            System.IO.File.WriteAllLines(pExport.ExportFileName, lines);
        }

        /// <summary>
        /// A white picture of the pixel bounds with the envelope of each drawn shape filled, placed in the
        /// view's extent (for a view not yet zoomed anywhere, in the extent of what it drew).
        /// </summary>
        private static void WritePicture(IActiveView view, ESRI.ArcGIS.Display.DisplayClass display, IExport export)
        {
            int width = Math.Max(1, (int)export.PixelBounds.Width), height = Math.Max(1, (int)export.PixelBounds.Height);
            var drawn = display?.Drawn.Select(d => d.Value.Envelope).Where(e => !e.IsEmpty).ToList() ?? new System.Collections.Generic.List<IEnvelope>();
            IEnvelope frame = view.Extent;
            if (frame.IsEmpty) drawn.ForEach(frame.Union);
            using (var picture = new Bitmap(width, height))
            using (Graphics graphics = Graphics.FromImage(picture))
            {
                graphics.Clear(Color.White);
                double scaleX = width / Math.Max(frame.Width, double.Epsilon), scaleY = height / Math.Max(frame.Height, double.Epsilon);
                foreach (IEnvelope envelope in drawn)
                    graphics.FillRectangle(Brushes.SteelBlue, (float)((envelope.XMin - frame.XMin) * scaleX), (float)((frame.YMax - envelope.YMax) * scaleY),
                        (float)Math.Max(1, envelope.Width * scaleX), (float)Math.Max(1, envelope.Height * scaleY));
                picture.Save(export.ExportFileName, ImageFormat.Png);
            }
        }
    }
}
