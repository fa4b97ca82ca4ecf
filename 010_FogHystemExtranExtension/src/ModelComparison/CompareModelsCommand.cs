/*
 * Comparison menu command, enabled whenever a project is open. Each click builds a new
 * He7ModelComparer on the current project structure and calls Compare, then maps the exceptions
 * that come out onto message boxes of different severity.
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
  [Guid("54EF7E8B-E5BD-4DFB-A5EF-0BA4676F6636")]
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("Fog.HystemExtran.Extension.ModelComparison.CompareModelsCommand")]
  public class CompareModelsCommand : FogMxCommand
  {
    public CompareModelsCommand()
    {
      CommandName = "Fog_HystemExtran_Extension_ModelComparison_CompareModelsCommand";
      ResetCaptionMessageTooltip();
    }

    /// <summary>
    /// ProjectTypes.Unknown sets the caption for every project type.
    /// </summary>
    public override void ResetCaptionMessageTooltip() => 
      SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.MODEL_COMPARISON);

    protected override bool IsDialogOpeningCommand => true;

    /// <summary>
    /// No project type check here, unlike the longitudinal profile commands, so any open project
    /// enables it.
    /// </summary>
    protected override bool IsEnabled() => CurrentProject != null;

    /// <summary>
    /// User cancellation becomes an information note with USER_CANCELED. Validation failures and
    /// missing directories or files become warnings carrying the exception text, and anything else
    /// is shown as an unknown error.
    /// </summary>
    protected override void OnClicked()
    {
      try
      {
        new He7ModelComparer(CurrentProject.Structure).Compare();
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
