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
    /// Exports a view: the view draws into the device context of the export, a picture of its pixel
    /// bounds at its resolution, and what it drew is written to the export's file; a PNG export writes
    /// that picture with the shapes drawn where the view shows them.
    /// </summary>
    public class PrintAndExportClass : IPrintAndExport
    {
        public void Export(IActiveView pActiveView, IExport pExport, double outputResolution, bool clipToGraphicsExtent, ITrackCancel pTrackCancel)
        {
            pExport.Resolution = outputResolution;
            var display = pActiveView.ScreenDisplay as ESRI.ArcGIS.Display.DisplayClass;
            int width = Math.Max(1, (int)pExport.PixelBounds.Width), height = Math.Max(1, (int)pExport.PixelBounds.Height);
            using (var picture = new Bitmap(width, height))
            {
                using (Graphics device = Graphics.FromImage(picture))
                {
                    device.Clear(Color.White);
                    IntPtr hDC = device.GetHdc();
                    var pixelBounds = new tagRECT { right = width, bottom = height };
                    try
                    {
                        pActiveView.Output(hDC.ToInt64(), (int)outputResolution, ref pixelBounds, null, pTrackCancel);
                    }
                    finally
                    {
                        device.ReleaseHdc(hDC);
                    }
                }
                if (pExport is ExportPNG)
                {
                    WritePicture(display, picture, pExport);
                    return;
                }
            }
            var lines = display?.Drawn.Select(d => d.Value.GeometryType + " " + d.Value.Envelope.XMin + " " + d.Value.Envelope.YMin) ?? Enumerable.Empty<string>();
            System.IO.File.WriteAllLines(pExport.ExportFileName, lines);
        }

        /// <summary>
        /// The picture with the envelope of each drawn shape filled, placed in the bounds the view shows
        /// (for a view not yet zoomed anywhere, in the extent of what it drew).
        /// </summary>
        private static void WritePicture(ESRI.ArcGIS.Display.DisplayClass display, Bitmap picture, IExport export)
        {
            int width = picture.Width, height = picture.Height;
            var drawn = display?.Drawn.Select(d => d.Value.Envelope).Where(e => !e.IsEmpty).ToList() ?? new System.Collections.Generic.List<IEnvelope>();
            IEnvelope frame = display?.DisplayTransformation.FittedBounds ?? new EnvelopeClass();
            if (frame.IsEmpty) drawn.ForEach(frame.Union);
            using (Graphics graphics = Graphics.FromImage(picture))
            {
                double scaleX = width / Math.Max(frame.Width, double.Epsilon), scaleY = height / Math.Max(frame.Height, double.Epsilon);
                foreach (IEnvelope envelope in drawn)
                    graphics.FillRectangle(Brushes.SteelBlue, (float)((envelope.XMin - frame.XMin) * scaleX), (float)((frame.YMax - envelope.YMax) * scaleY),
                        (float)Math.Max(1, envelope.Width * scaleX), (float)Math.Max(1, envelope.Height * scaleY));
            }
            picture.Save(export.ExportFileName, ImageFormat.Png);
        }
    }
}
