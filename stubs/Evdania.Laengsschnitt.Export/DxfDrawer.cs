// Stands in for the maker's library Evdania.Laengsschnitt.Export (class DxfDrawer).
using System.Globalization;
using System.IO;
using System.Text;

namespace Evdania.Laengsschnitt.Export
{
    /// <summary>
    /// Writes a longitudinal section as a DXF drawing (LINE entities for the invert and top lines,
    /// TEXT entities for the node names) next to the temporary files, or to FileName when set.
    /// </summary>
    public class DxfDrawer : IEvdaniaExportAdapter
    {
        public string FileName { get; set; }

        public void Export(DrawnLaengsschnitt laengsschnitt)
        {
            string file = FileName ?? Path.Combine(Path.GetTempPath(), laengsschnitt.Name + ".dxf");
            var dxf = new StringBuilder();
            dxf.Append("0\nSECTION\n2\nENTITIES\n");
            var punkte = laengsschnitt.Punkte;
            for (int i = 1; i < punkte.Count; i++)
            {
                Line(dxf, punkte[i - 1].Station, punkte[i - 1].Sohle, punkte[i].Station, punkte[i].Sohle);
                Line(dxf, punkte[i - 1].Station, punkte[i - 1].Deckel, punkte[i].Station, punkte[i].Deckel);
            }
            foreach (var p in punkte)
            {
                dxf.Append("0\nTEXT\n8\n0\n10\n").Append(N(p.Station)).Append("\n20\n").Append(N(p.Deckel))
                   .Append("\n30\n0\n40\n0.5\n1\n").Append(p.Name).Append('\n');
            }
            dxf.Append("0\nENDSEC\n0\nEOF\n");
            File.WriteAllText(file, dxf.ToString());
            FileName = file;
        }

        private static void Line(StringBuilder dxf, double x1, double y1, double x2, double y2)
        {
            dxf.Append("0\nLINE\n8\n0\n10\n").Append(N(x1)).Append("\n20\n").Append(N(y1)).Append("\n30\n0\n11\n")
               .Append(N(x2)).Append("\n21\n").Append(N(y2)).Append("\n31\n0\n");
        }

        private static string N(double value)
        {
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }
    }
}
