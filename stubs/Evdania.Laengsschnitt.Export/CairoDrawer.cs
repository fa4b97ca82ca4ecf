// Stands in for the maker's library Evdania.Laengsschnitt.Export (class CairoDrawer).
using System;
using System.Drawing;
using System.Linq;

namespace Evdania.Laengsschnitt.Export
{
    /// <summary>
    /// Draws a longitudinal section into a picture: the invert line, the top line and a vertical
    /// line with the name at every node.
    /// </summary>
    public class CairoDrawer : IEvdaniaExportAdapter
    {
        private const int Width = 1000;
        private const int Height = 500;
        private const int Margin = 40;

        /// <summary>The picture of the last export.</summary>
        public Bitmap Result { get; private set; }

        public void Export(DrawnLaengsschnitt laengsschnitt)
        {
            var bitmap = new Bitmap(Width, Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                var punkte = laengsschnitt.Punkte;
                if (punkte.Count > 0)
                {
                    double minX = punkte.Min(p => p.Station), maxX = punkte.Max(p => p.Station);
                    double minY = punkte.Min(p => Math.Min(p.Sohle, p.Deckel)), maxY = punkte.Max(p => Math.Max(p.Sohle, p.Deckel));
                    double sx = (Width - 2 * Margin) / Math.Max(maxX - minX, 1e-9);
                    double sy = (Height - 2 * Margin) / Math.Max(maxY - minY, 1e-9);
                    Func<double, double, PointF> toPixel = (x, y) => new PointF((float)(Margin + (x - minX) * sx), (float)(Height - Margin - (y - minY) * sy));
                    if (punkte.Count > 1)
                    {
                        g.DrawLines(Pens.Blue, punkte.Select(p => toPixel(p.Station, p.Sohle)).ToArray());
                        g.DrawLines(Pens.Brown, punkte.Select(p => toPixel(p.Station, p.Deckel)).ToArray());
                    }
                    using (var font = new Font(FontFamily.GenericSansSerif, 8f))
                    {
                        foreach (var p in punkte)
                        {
                            PointF unten = toPixel(p.Station, p.Sohle), oben = toPixel(p.Station, p.Deckel);
                            g.DrawLine(Pens.Gray, unten, oben);
                            g.DrawString(p.Name, font, Brushes.Black, oben.X, Math.Max(0f, oben.Y - 14f));
                        }
                    }
                }
            }
            Result?.Dispose();
            Result = bitmap;
        }
    }
}
