// Stands in for the maker's library Evdania.Gui.Controls (class Evdania.Gui.Controls.C1Extensions.ChartExtensions).
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using C1.Chart;
using C1.Win.Chart;

namespace Evdania.Gui.Controls.C1Extensions
{
    /// <summary>The maker's common settings and actions for charts.</summary>
    public static class ChartExtensions
    {
        /// <summary>
        /// Sets the house style: anti-aliased lines, no animation, a horizontal grid and, when
        /// asked, a legend at the right and date labels on the x axis.
        /// </summary>
        public static void SetEvdaniaStandardChartOptions(this FlexChart chart, bool mitLegende, bool zeitachse)
        {
            chart.SmoothingMode = ChartSmoothingMode.AntiAlias;
            chart.AnimationSettings = AnimationSettings.None;
            chart.AxisY.MajorGrid = true;
            chart.Legend.Position = mitLegende ? Position.Right : Position.None;
            chart.AxisX.TimeUnit = TimeUnits.Day;
            chart.AxisX.Format = zeitachse ? "g" : null;
        }

        /// <summary>Asks for a file name and saves a picture of the chart in the given size as PNG.</summary>
        public static void SaveImage(this FlexChart chart, int width, int height)
        {
            using (var dlg = new SaveFileDialog { Filter = "PNG (*.png)|*.png", DefaultExt = "png" })
            {
                if (dlg.ShowDialog(chart.FindForm()) == DialogResult.OK)
                {
                    SaveImage(chart, dlg.FileName, width, height);
                }
            }
        }

        public static void SaveImage(this FlexChart chart, string fileName, int width, int height)
        {
            using (var bitmap = new Bitmap(width, height))
            {
                chart.DrawToBitmap(bitmap, new Rectangle(0, 0, width, height));
                bitmap.Save(fileName, System.Drawing.Imaging.ImageFormat.Png);
            }
        }
    }
}
