/*
 * Hands time-series display to an AdvancedTimeSeriesEditingChart. InitializeSettings builds a
 * settings object for the task name "fogCS" and resets it to defaults. Assigning it through
 * Settings pushes its graph-control part onto Chart, so Chart must be set first.
 * UpdateChartContent wraps the item and its table layout for the chart to show, and
 * UpdateChartWithExtent zooms out to all data.
 */
using C1.Win.C1Chart;
using FOG.Interfaces;
using FOG.Interfaces.Settings;
using FOG.Project.SpecificObjects;
using Evdania.Basestructures;
using System;
using System.ComponentModel;

namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries
{
    internal class He7TimeSeriesChartStartegy : IHe7TimeSeriesChartStrategy, IDisposable
    {
        #region Properties

        private ICrossSectionEditorFormSetting m_settings;

        private const string SETTING_TASK_NAME = "fogCS";

        [Browsable(false), Bindable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private ICrossSectionEditorFormSetting Settings
        {
            get
            {
                return m_settings;
            }
            set
            {
                // A null assignment is ignored, so the previous settings and the chart's settings
                // stay as they were.
                if (value == null)
                    return;
                m_settings = value;
                AssignSettingsToChart();
            }
        }

        private void AssignSettingsToChart()
        {
            // Throws if Chart has not been assigned yet.
            Chart.Settings = this.Settings.CSEditor.GraphControl;
        }

        public FOG.GraphControls.Controls.TS.AdvancedTimeSeriesEditingChart Chart { get; set; }

        #endregion Properties

        #region Methods

        public void InitializeSettings()
        {
            var settings = new FOG.GraphControls.Settings.CrossSectionEditorFormSetting(SETTING_TASK_NAME);
            settings.DiscardAllValuesToDefaults();
            Settings = settings;
        }

        public void UpdateChartWithExtent()
        {
            Chart.ZoomAll();
        }

        public void UpdateChartContent(IFogTableBasedSpecialItem timeSerieItem, IFogSpecialObjectTableLayout format)
        {
            // The item is passed on without a null check, so a null item reaches the wrapper and
            // the chart unchanged.
            Chart.ObjectToVisualize = new FogVisualizableSpecialObject(timeSerieItem, format);
        }

        #endregion Methods
        #region IDisposable Support

        ~He7TimeSeriesChartStartegy()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Both paths clear the settings and chart references without disposing either. Only an
        /// explicit Dispose call suppresses finalization.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                GC.SuppressFinalize(this);
            }
            m_settings = null;
            Chart = null;
        }
        #endregion IDisposable Support
    }
}
