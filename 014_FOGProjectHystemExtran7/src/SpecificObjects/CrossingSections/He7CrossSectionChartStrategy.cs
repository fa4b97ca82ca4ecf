/*
 * Binds cross-section editor settings to a chart and passes it the objects to draw. Callers must
 * set Chart first, because InitializeSettings sends the graph-control part of the settings into
 * the chart right away. After that, UpdateChartContent wraps an object and its layout for display,
 * and UpdateChartWithExtent zooms to fit. Disposal only drops the references to the settings and
 * the chart.
 */
using System;
using FOG.GraphControls.Controls.CrossSection;
using FOG.GraphControls.Settings;
using FOG.Interfaces;
using FOG.Interfaces.Settings;
using FOG.Project.SpecificObjects;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
  internal class He7CrossSectionChartStrategy : IDisposable
  {
    private const string SETTING_TASK_NAME = "fogCS";

    private ICrossSectionEditorFormSetting m_settings;

    ~He7CrossSectionChartStrategy()
    {
      Dispose(false);
    }

    public AdvancedCrossSectionChart Chart { get; set; }

    public void InitializeSettings()
    {
      var settings = new CrossSectionEditorFormSetting(SETTING_TASK_NAME);
      // Every value is reset to its default before the settings are assigned, so the chart
      // receives default graph settings.
      settings.DiscardAllValuesToDefaults();
      Settings = settings;
    }

    private ICrossSectionEditorFormSetting Settings
    {
      get { return m_settings; }
      set
      {
        // A null value is ignored, so the current settings and the chart's settings stay as they
        // were.
        if (value == null)
          return;

        m_settings = value;
        AssignSettingsToChart(m_settings);
      }
    }

    private void AssignSettingsToChart(ICrossSectionEditorFormSetting settings)
    {
      Chart.Settings = m_settings.CSEditor.GraphControl;
    }

    public void UpdateChartWithExtent()
    {
      Chart.ZoomAll();
    }

    public void UpdateChartContent(IFogTableBasedSpecialObject crossSectionItem, IFogSpecialObjectTableLayout format)
    {
      Chart.ObjectToVisualize = new FogVisualizableSpecialObject(crossSectionItem, format);
    }

    public void Dispose()
    {
      Dispose(true);
    }

    private void Dispose(bool disposing)
    {
      if (disposing)
        GC.SuppressFinalize(this);

      m_settings = null;
      Chart = null;
    }
  }
}
