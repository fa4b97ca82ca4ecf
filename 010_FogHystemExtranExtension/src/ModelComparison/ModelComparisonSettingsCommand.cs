/*
 * Command that opens FrmModelComparisonSettings modally for the current project whenever a project
 * is open.
 */
using FOG.Common;
using Fog.Extension.Impl;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ModelComparison;
using System;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.ModelComparison
{
  [Guid("D34D5BCA-17E8-4068-932C-839C0C8BD23F")]
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("Fog.HystemExtran.Extension.ModelComparison.ModelComparisonSettingsCommand")]
  public class ModelComparisonSettingsCommand : FogMxCommand
  {
    public ModelComparisonSettingsCommand()
    {
      CommandName = "Fog_HystemExtran_Extension_ModelComparison_ModelComparisonSettingsCommand";
      ResetCaptionMessageTooltip();
    }

    public override void ResetCaptionMessageTooltip() => 
      SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.SETTINGS);

    protected override bool IsDialogOpeningCommand => true;

    protected override bool IsEnabled() => CurrentProject != null;

    /// <summary>
    /// Only a general catch here: any exception from building or showing the form goes to the
    /// unknown-error dialog, and the dialog result is not looked at.
    /// </summary>
    protected override void OnClicked()
    {
      try
      {
        // ShowDialog blocks until the form closes, so the click handler returns only afterwards.
        new FrmModelComparisonSettings(CurrentProject).ShowDialog();
      }
      catch (Exception ex)
      {
        Context.ShowUnknownErrorMessage(ex);
      }
    }
  }
}
