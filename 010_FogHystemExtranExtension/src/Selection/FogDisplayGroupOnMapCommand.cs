/*
 * Adds a simple button that filters the network view of a Hystem Extran project by a table join.
 * On click it builds a He7GroupFeatureLayerCreator over the current project structure and lets it
 * take the filter from a dialog.
 */
namespace Fog.HystemExtran.Extension.Selection
{
  using System;
  using System.Runtime.InteropServices;
  using Fog.Extension.Impl;
  using Fog.HystemExtran.Extension.Properties;
  using FOG.Interfaces;
  using FOG.Project.HystemExtran7.GroupFiltering.NetworkViewFiltering;

  [Guid("0BB6C1C8-AC12-4C47-8425-F664B6A9ACD8")]
  [ComVisible(true)]
  [ProgId("Fog.HystemExtran.Extension.Selection.FogDisplayGroupOnMapCommand")]
  [ClassInterface(ClassInterfaceType.None)]
  public class FogDisplayGroupOnMapCommand : FogMxCommand
  {
    public FogDisplayGroupOnMapCommand()
    {
      ButtonType = FogButtonTypes.Simple;
      CommandName = "FogDisplayGroupOnMapCommand";
      // Caption, message and tooltip are set once here from the single FILTER_NETWORK_VIEW
      // resource.
      ResetCaptionMessageTooltip();
    }

    protected override bool IsDialogOpeningCommand
    {
      get
        {
        return true;
      }
    }

    public override void ResetCaptionMessageTooltip()
    {
      SetCaptionMessageTooltip(
        ProjectTypes.Unknown,
        new string[1] { FOG.Project.HystemExtran7.Properties.Resources.FILTER_NETWORK_VIEW });
    }

    protected override void OnClicked()
    {
      try
      {
        var creator = new He7GroupFeatureLayerCreator(CurrentProjectStructure);
        creator.FilterByTableJoinUsingFilterFromDialog();
      }
      catch (Exception uex)
      {
        // Any failure, including one raised while the dialog is open, is shown as an unknown error
        // rather than escaping the click handler.
        Context.ShowUnknownErrorMessage(uex);
      }
    }
  }
}
