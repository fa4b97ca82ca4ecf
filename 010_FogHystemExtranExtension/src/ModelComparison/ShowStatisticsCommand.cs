/*
 * Command that calls ShowStatistics on a He7ModelComparer newly built from the current project
 * structure. It is enabled for any project type once a project is open.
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
  [Guid("055D87B2-DEA0-43C5-9E3B-294C823A68A4")]
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("Fog.HystemExtran.Extension.ModelComparison.ShowStatisticsCommand")]
  public class ShowStatisticsCommand : FogMxCommand
  {
    public ShowStatisticsCommand()
    {
      CommandName = "Fog_HystemExtran_Extension_ModelComparison_ShowStatisticsCommand";
      ResetCaptionMessageTooltip();
    }

    public override void ResetCaptionMessageTooltip() => 
      SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.SHOW_STATISTICS);

    protected override bool IsDialogOpeningCommand => true;

    protected override bool IsEnabled() => CurrentProject != null;

    /// <summary>
    /// Exceptions are matched top-down. OperationAbortedException gives the USER_CANCELED info
    /// text, and FogValidationException, DirectoryNotFoundException and FileNotFoundException give
    /// warnings with their message. Everything else gives an unknown error, so the general catch
    /// must stay last.
    /// </summary>
    protected override void OnClicked()
    {
      try
      {
        // Nothing is kept between clicks; the comparer lives only for this call.
        new He7ModelComparer(CurrentProject.Structure).ShowStatistics();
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
