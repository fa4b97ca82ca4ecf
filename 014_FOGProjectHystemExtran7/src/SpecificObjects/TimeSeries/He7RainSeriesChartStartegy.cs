/*
 * Plots a rain time series on a C1Chart as one red line series. UpdateChartContent copies each
 * table point's time and rain into a list and rebuilds the series from it. Each value is placed at
 * the middle of its rain interval, and the X axis runs from the first time to the last time plus
 * one interval. The Y axis starts at zero and is held at a maximum of 1 while all values stay
 * below 1. Chart must be assigned before any method runs, and chart layout is suspended during the
 * rebuild and resumed in a finally block.
 */
using C1.Win.C1Chart;
using FOG.Interfaces;
using FOG.Project.GUI;
using Evdania.Basestructures;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries
{
    internal class He7RainSeriesChartStartegy : IHe7TimeSeriesChartStrategy, IDisposable
    {
        #region Properties

        public C1Chart Chart { get; set; }

        public double Interval { get; set; }

        #endregion Properties

        #region Methods

        public void InitializeSettings()
        {
            FormatChart();
        }

        /// <summary>
        /// Clears every series, adds one fresh series and styles it, so each call leaves exactly
        /// one series; the caller fills its points.
        /// </summary>
        private ChartDataSeries FormatChart()
        {
            var _series = Chart.ChartGroups[0].ChartData.SeriesList;
            Chart.ChartArea.AxisY.AutoMax = true;
            Chart.ChartArea.AxisY.Min = (0);
            _series.Clear();
            var chartDataSeries = _series.AddNewSeries();
            _series[0].LineStyle.Color = Color.Red;
            _series[0].LineStyle.Thickness = (1);
            _series[0].LineStyle.Pattern = LinePatternEnum.Solid;
            _series[0].LineStyle.LineJoin = LineJoin.Bevel;
            _series[0].LineStyle.MiterLimit = (5.0f);

            // The ignoreCase argument lets "System.double" resolve to System.Double, and
            // throwOnError makes a failed lookup throw instead of returning null.
            _series[0].Y.DataType = Type.GetType("System.double", true, true);
            return chartDataSeries;
        }

        public void UpdateChartWithExtent()
        {
            Chart.ResumeLayout();
        }

        public void UpdateChartContent(IFogTableBasedSpecialItem timeSerieItem, IFogSpecialObjectTableLayout format)
        {
            if (timeSerieItem == null)
                return;
            // Throws InvalidCastException when a non-null item is not an IHe7RainSerie.
            var rainSerie = (IHe7RainSerie)timeSerieItem;
            int duration = rainSerie.RainInterval; //in Minuten

            try
            {
                var chartList = GetChartList(timeSerieItem);


                using (new WaitCursorHelper().Start(false))
                {
                    Chart.SuspendLayout();
                    Chart.PrintDialogUsage = true;
                    ChartDataSeries chartDataSeries = FormatChart();
                    // With an empty list both bounds are null.
                    var chartlistStartValue = chartList.FirstOrDefault()?.Key;
                    var chartlistEndValue = chartList.LastOrDefault()?.Key.AddMinutes(duration);
                    Chart.ChartArea.AxisX.SetMinMax(chartlistStartValue, chartlistEndValue);

                    chartDataSeries.PointData.Length = (chartList.Count);
                    for (int k = 0; k < chartList.Count; k++)
                    {
                        // A missing rain value is plotted as 0.
                        double newValue = chartList[k].Value ?? 0.0;

                        // Dividing by 2.0 keeps half minutes, e.g. a 5-minute interval at 10:00 is
                        // plotted at 10:02:30, whereas 5 / 2 would give 10:02.
                        chartDataSeries.X[k] = chartList[k].Key.AddMinutes(duration / 2.0);
                        chartDataSeries.Y[k] = (newValue);
                    }

                    SkaliereDiagramm(Chart, chartList);

                    chartDataSeries.Group.Bar.ClusterWidth = 100;
                    Chart.ChartArea.AxisX.AnnoFormat = FormatEnum.DateTime;
                }

            }
            finally
            {
                // Runs even when the cast or the rebuild throws, so the SuspendLayout above is
                // always paired with a resume.
                Chart.ResumeLayout();
            }
        }

        /// <summary>
        /// Fixes the Y minimum at 0 and picks the maximum from the largest value. Example: a peak
        /// of 0.4 gives a fixed 0 to 1 axis, while a peak of 3.2 leaves the maximum automatic.
        /// </summary>
        private void SkaliereDiagramm(C1Chart c1Chart1, List<EvdaniaKeyValuePair<DateTime, double?>> listChart)
        {
            c1Chart1.ChartArea.AxisY.AutoMin = false; // Setzt die Mindestgröße Y-Skala auf Manuell.
            // Starting at 0 means negative or missing values never lower the peak below 0.
            double yXMax = 0;
            c1Chart1.ChartGroups[0].ChartData.SeriesList[0].PointData.Length = (listChart.Count);
            for (int k = 0; k < listChart.Count; k++)
            {
                yXMax = Math.Max(yXMax, listChart[k].Value ?? 0.0);
            }

            if (yXMax < 1.0)
            {
                c1Chart1.ChartArea.AxisY.AutoMax = false;
                c1Chart1.ChartArea.AxisY.Max = 1.0;
                c1Chart1.ChartArea.AxisY.Min = 0.0;
            }
            else
            {
                c1Chart1.ChartArea.AxisY.AutoMax = true;
                c1Chart1.ChartArea.AxisY.Min = 0.0;
            }
        }

        /// <summary>
        /// Keeps the table's point order. Each point must be an IHe7RainSerieTabularPoint, or the
        /// cast throws.
        /// </summary>
        private List<EvdaniaKeyValuePair<DateTime, double?>> GetChartList(IFogTableBasedSpecialItem timeSerieItem)
        {
            List<EvdaniaKeyValuePair<DateTime, double?>> list = new List<EvdaniaKeyValuePair<DateTime, double?>>();
            if (timeSerieItem?.TableValues == null)
                return list;
            for (var index = 0; index < timeSerieItem.TableValues.PointCount; index++)
            {
                var point = timeSerieItem.TableValues.GetValue(index);
                var point1 = (IHe7RainSerieTabularPoint)point;
                var key = point1.Time;
                var value = point1.Rain;

                list.Add(new EvdaniaKeyValuePair<DateTime, double?>(key, value));
            }

            return list;
        }

        #endregion Methods
        #region IDisposable Support

        ~He7RainSeriesChartStartegy()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Both paths only drop the chart reference and do not dispose the chart itself. Only an
        /// explicit Dispose call suppresses finalization.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                GC.SuppressFinalize(this);
            }
            Chart = null;
        }
        #endregion IDisposable Support

    }
}
