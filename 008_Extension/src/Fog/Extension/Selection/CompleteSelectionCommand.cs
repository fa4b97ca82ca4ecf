/*
 * Abstract toolbar button that completes the current network selection; a click calls
 * CompleteSelection on the project's network selection object.
 */
using System;
using System.Runtime.InteropServices;

using Fog.Extension.Impl;
using FOG.Interfaces;
using FOG.Project;

using FOG.Extension.Properties;

namespace Fog.Extension.Selection
{
  [CLSCompliant(false)]
  [ComVisible(false)]
  public abstract class CompleteSelectionCommand : FogMxCommand
  {
    public CompleteSelectionCommand()
    {
      ButtonType = FogButtonTypes.Simple;
      BitmapName = "Fog.Extension.Selection.res.CompleteSelectionCommand.bmp";
      ResetCaptionMessageTooltip();
      CommandName = "FOGDesign_CompleteSelectionCommand";
    }

    public override void ResetCaptionMessageTooltip()
    {
      SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.COMPLETE_SELECTION_COMMAND);
    }

    protected override void OnClicked()
    {
      try
      {
        // Any exception, including one raised when no project is open, is reported through the
        // unknown-error message and not passed to the host.
        CurrentProject.Structure.Network.Selection.CompleteSelection();
      }
      catch (Exception e)
      {
        Context.ShowUnknownErrorMessage(e);
      }
    }
  }
}
