/*
 * Supplies the time series datasets and their per-kind rules to the shared He7SpecialObjectEditor
 * base. LoadDatasets builds a workspace on the given structure, loads it and returns its datasets.
 * The type code, caption, editability and table layout of each dataset all come from its
 * DatasetType. The constructor creates one chart, docks it in ChartPanel and hands it to a chart
 * strategy, so ShowInChart either has the strategy rebuild the content or only redraws it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;
using FOG.GraphControls.Controls.TS;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries
{
    /// <summary>
    /// Content of the time series editor window of a Hystem-Extran 7 project: the time series of the
    /// outlets, by kind (the tide by hours, the level over the full time), each in its table beside a chart
    /// of its values.
    /// </summary>
    internal class He7TimeSeriesEditor : He7SpecialObjectEditor<IFogDatabaseTableBasedSpecialItem, IHe7TimeSeriesDataset>
    {
        /// <summary>
        /// Holds the same chart as the field below, so content the strategy builds appears in the
        /// control that ShowInChart refreshes directly.
        /// </summary>
        private readonly He7TimeSeriesChartStartegy m_chartStrategy;
        private readonly AdvancedTimeSeriesEditingChart chart;

        public He7TimeSeriesEditor()
        {
            chart = new AdvancedTimeSeriesEditingChart
            {
                BackColor = System.Drawing.Color.White,
                Dock = DockStyle.Fill,
                DrawPoints = true,
                Name = "chart"
            };
            ChartPanel.Controls.Add(chart);
            // The object initializer sets Chart before InitializeSettings runs on the next line.
            m_chartStrategy = new He7TimeSeriesChartStartegy { Chart = chart };
            m_chartStrategy.InitializeSettings();
        }

        public override string Caption
        {
            get { return Common.Properties.Resources.CAPTION_TIME_SERIES_EDITOR; }
        }

        protected override IDockableWindow EditorDockableWindow
        {
            get { return CurrentProject.Structure.TimeSeriesSet.EditorDockableWindow; }
        }

        protected override string LoadErrorMessage
        {
            get { return Common.Properties.Resources.ERROR_LOAD_TIME_SERIES_EDITOR; }
        }

        protected override IEnumerable<IHe7TimeSeriesDataset> LoadDatasets(IFogStructure structure)
        {
            var workspace = new He7TimeSeriesWorkspace();
            // The workspace is initialized with the structure before LoadData fills it.
            workspace.Initialize(structure);
            workspace.LoadData();
            return workspace.Datasets;
        }

        protected override short GetTypeCode(IHe7TimeSeriesDataset dataset)
        {
            return (short)dataset.DatasetType.Code;
        }

        protected override string GetTypeCaption(IHe7TimeSeriesDataset dataset)
        {
            // The caption is the code's own text, so it names the same value that GetTypeCode
            // casts to short.
            return dataset.DatasetType.Code.ToString();
        }

        protected override bool IsEditable(IHe7TimeSeriesDataset dataset)
        {
            return dataset.DatasetType.IsEditable;
        }

        protected override IFogSpecialObjectTableLayout GetLayout(IHe7TimeSeriesDataset dataset, IFogDatabaseTableBasedSpecialItem item)
        {
            // The item is not used, so every item of one dataset type gets the same layout.
            return dataset.DatasetType.TableLayout;
        }

        /// <summary>
        /// Another series is shown whole; a change of the shown one is drawn as it is.
        /// </summary>
        protected override void ShowInChart(IFogDatabaseTableBasedSpecialItem item, IFogSpecialObjectTableLayout layout, bool zoomToExtent)
        {
            // A null item clears the chart. A zoom request, an empty chart or a different item
            // rebuilds the content through the strategy. A repeat of the shown item only redraws
            // it.
            if (item == null)
                chart.ObjectToVisualize = null;
            else if (zoomToExtent || chart.ObjectToVisualize == null || chart.ObjectToVisualize.VisualizableObject != item)
                m_chartStrategy.UpdateChartContent(item, layout);
            else
                chart.RefreshContent();
        }
    }
}
