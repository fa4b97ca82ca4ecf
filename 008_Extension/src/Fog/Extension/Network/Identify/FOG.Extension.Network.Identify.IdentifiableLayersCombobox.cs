/*
 * Combobox that lists the keys of the project's identifiable-layer groups and passes the chosen
 * position to the structure's CurrentIndex. IsEnabled is also where the list is filled: it
 * rebuilds the items whenever the structure returns a different collection instance, and empties
 * them when the project has none.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;
using FOG.Common;
using FOG.Interfaces;
using Fog.Extension.Impl;

namespace FOG.Extension.Network.Identify
{
  [Guid("AB56336A-6A37-45bb-9612-6893207FE1F5")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("FOG.Extension.Network.IdentifiableLayersCombobox")]
  [ComVisible(true)]
  public sealed class IdentifiableLayersCombobox : FogMxCombobox
  {
    private IFogNamedListsContainer<string> m_identifiableLayerCases;

    public IdentifiableLayersCombobox(): base()
    {
      this.ResetCategory();
      this.BitmapName = "FOG.Extension.Base.res.Control_ComboBox.bmp";
      ResetCaptionMessageTooltip();
      m_commandName = "FOG_Extension_Network_IdentifiableLayersCombobox";
    }

    public override void ResetCaptionMessageTooltip()
    {
      // Values for caption, tooltip, and message are retrieved from the resource file.
      SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown, new String[] { FOG.Extension.Properties.Resources.IDENTIFIABLE_LAYERS_COMBOBOX_CAPTION });
    }

    protected override bool IsEnabled()
    {
      if (base.IsEnabled() && CurrentProject.Structure.IdentifiableLayerCases != null)
      {
        //refill if projecttype has changed due to splitDB!
        if (m_identifiableLayerCases == null || m_identifiableLayerCases != CurrentProject.Structure.IdentifiableLayerCases)
        {
          m_identifiableLayerCases = CurrentProject.Structure.IdentifiableLayerCases;
          m_combobox.Items.Clear();
          // Group keys are added in enumeration order between BeginUpdate and EndUpdate, and an
          // item's position is the value later written to CurrentIndex.
          m_combobox.BeginUpdate();
          foreach (System.Linq.IGrouping<string, string> identifiableLayerCase in m_identifiableLayerCases)
            m_combobox.Items.Add(identifiableLayerCase.Key);
          m_combobox.EndUpdate();
          m_combobox.AutoAdjustControl(true, true, true);
        }
        return true;
      }
      // Clearing the cached reference forces a full refill the next time the combobox becomes
      // enabled.
      m_combobox.Items.Clear();
      m_identifiableLayerCases = null;
      return false;
    }

    protected override ICommandItem OnControlSelectToolToActivate
    {
      get
      {
        // Returns the command item of ObjectInfoTool, looked up by its ProgID.
        return this.Context.GetCommandItem(ObjectInfoTool.PROG_ID);
      }
    }

    protected override void OnSelectedIndexChanged(object sender, EventArgs e)
    {
      // SelectedIndex is written unchanged, including -1 when nothing is selected.
      if (m_combobox != null && CurrentProject != null && CurrentProject.Structure.IdentifiableLayerCases != null)
        CurrentProject.Structure.IdentifiableLayerCases.CurrentIndex = m_combobox.SelectedIndex;

      base.OnSelectedIndexChanged(sender, e);
    }
  }
}
