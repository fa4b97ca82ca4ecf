/*
 * Combobox that lists the long alias names of the simulation time series types and writes the
 * chosen position to the structure's CurrentIndex. It is enabled only when a simulation exists,
 * its result manager reports a result and at least one type is defined. IsEnabled also rebuilds
 * the items whenever the type collection instance changes or the list is empty, and empties the
 * list when disabled.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;
using FOG.Common;
using FOG.Interfaces;
using Fog.Extension.Impl;

namespace FOG.Extension.Simulation
{
  [Guid("6B5F61AD-1A09-42de-9A01-885DF9CECD08")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("FOG.Extension.Simulation.ResultTimeSeriesCombobox")]
  [ComVisible(true)]
  public class ResultTimeSeriesCombobox : FogMxCombobox
  {
    private IFogTimeSeriesDescriptions m_simulationTimeSeriesTypes;

    public ResultTimeSeriesCombobox(): base()
    {
      this.ResetCategory();
      this.BitmapName = "FOG.Extension.Base.res.Control_ComboBox.bmp";
      ResetCaptionMessageTooltip();
      m_commandName = "FOG_Extension_Simulation_ResultTimeSeriesCombobox";
    }

    public override void ResetCaptionMessageTooltip()
    {
      // Values for caption, tooltip, and message are retrieved from the resource file.
      SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown, new String[] { FOG.Extension.Properties.Resources.RESULT_TS_TYPE_COMBOBOX_CAPTION });
    }

    protected override bool IsEnabled()
    {
      if (base.IsEnabled() && CurrentProject.Structure.Simulation != null && CurrentProject.Structure.Simulation.ResultManager.SimulationResultExists &&
          CurrentProject.Structure.SimulationTimeSeriesTypes != null && CurrentProject.Structure.SimulationTimeSeriesTypes.Count > 0)
      {
        //refill if projecttype has changed due to splitDB!
        if (m_simulationTimeSeriesTypes == null || m_simulationTimeSeriesTypes != CurrentProject.Structure.SimulationTimeSeriesTypes || m_combobox.Items.Count == 0)
        {
          m_simulationTimeSeriesTypes = CurrentProject.Structure.SimulationTimeSeriesTypes;
          m_combobox.Items.Clear();
          // Items follow the collection's index order, so with three types, choosing the second
          // item writes CurrentIndex 1.
          for (int iTimeSeriesDescription = 0; iTimeSeriesDescription < m_simulationTimeSeriesTypes.Count; iTimeSeriesDescription++)
            m_combobox.Items.Add(m_simulationTimeSeriesTypes[iTimeSeriesDescription].LongAliasName);
          m_combobox.AutoAdjustControl(true, true, true); 
        }
        return true;
      }
      // The selection is reset before the items are removed; the cached collection reference is
      // kept.
      m_combobox.SelectedIndex = -1;
      m_combobox.Items.Clear();
      return false;
    }

    protected override ICommandItem OnControlSelectToolToActivate
    {
      get
      {
        // No tool is activated when an entry is selected.
        return null;
      }
    }

    protected override void OnSelectedIndexChanged(object sender, EventArgs e)
    {
      if (m_combobox != null && CurrentProject != null)
        CurrentProject.Structure.SimulationTimeSeriesTypes.CurrentIndex = m_combobox.SelectedIndex;

      base.OnSelectedIndexChanged(sender, e);
    }
  }
}
