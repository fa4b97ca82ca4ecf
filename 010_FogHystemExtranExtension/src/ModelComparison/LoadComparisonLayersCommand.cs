/*
 * Menu command whose click hands the current project structure to a new He7ModelComparer and calls
 * its LoadLayers, available whenever a project is open.
 */
using FOG.Common;
using FOG.Common.Controls;
using Fog.Extension.Impl;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ModelComparison;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Fog.HystemExtran.Extension.ModelComparison
{
  [Guid("F5710350-12F0-4280-AB81-FC91B60AC0A5")]
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("Fog.HystemExtran.Extension.ModelComparison.LoadComparisonLayersCommand")]
  public class LoadComparisonLayersCommand : FogMxCommand
  {
    public LoadComparisonLayersCommand()
    {
      CommandName = "Fog_HystemExtran_Extension_ModelComparison_LoadComparisonLayersCommand";
      ResetCaptionMessageTooltip();
    }

    public override void ResetCaptionMessageTooltip() => 
      SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.LOAD_COMPARISON_LAYERS);

    protected override bool IsDialogOpeningCommand => true;

    /// <summary>
    /// Only requires an open project; the project type is not checked.
    /// </summary>
    protected override bool IsEnabled() => CurrentProject != null;

    /// <summary>
    /// Cancellation gives an info note with USER_CANCELED. FogValidationException and a missing
    /// directory or file produce warnings with their message, and anything else an unknown error;
    /// the general catch has to stay last.
    /// </summary>
    protected override void OnClicked()
    {
      try
      {
        // Constructed per click from the structure of the project that IsEnabled checked for null.
        new He7ModelComparer(CurrentProject.Structure).LoadLayers();
      }
      catch (OperationAbortedException)
      {
        Context.ShowInfoMessage(FOG.Common.Properties.Resources.USER_CANCELED);
      }
      catch (FogValidationException e)
      {
        Context.ShowWarningMessage(e.Message);
      }
      catch (DirectoryNotFoundException ex)
      {
        Context.ShowWarningMessage(ex.Message);
      }
      catch (FileNotFoundException ex)
      {
        Context.ShowWarningMessage(ex.Message);
      }
      catch (Exception ex)
      {
        Context.ShowUnknownErrorMessage(ex);
      }
    }
  }
}
