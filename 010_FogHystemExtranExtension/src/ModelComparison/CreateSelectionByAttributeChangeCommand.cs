/*
 * Menu command that creates a fresh He7ModelComparer over the current project structure and calls
 * CreateSelectionByAttribute. It appears under the SELECTE_BY_CHANGED_ATTRIBUTE caption for every
 * project type.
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
  [Guid("6CCE1CAA-7491-4730-BACD-9E86284A88BA")]
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("Fog.HystemExtran.Extension.ModelComparison.CreateSelectionByAttributeChangeCommand")]
  public class CreateSelectionByAttributeChangeCommand : FogMxCommand
  {
    public CreateSelectionByAttributeChangeCommand()
    {
      CommandName = "Fog_HystemExtran_Extension_ModelComparison_CreateSelectionByAttributeChangeCommand";
      ResetCaptionMessageTooltip();
    }

    public override void ResetCaptionMessageTooltip() => 
      SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.SELECTE_BY_CHANGED_ATTRIBUTE);

    protected override bool IsDialogOpeningCommand => true;

    /// <summary>
    /// Enabled for any project type as long as one is open.
    /// </summary>
    protected override bool IsEnabled() => CurrentProject != null;

    /// <summary>
    /// Handlers run from most specific to general. An abort shows the shared USER_CANCELED text,
    /// and validation and missing-path exceptions show their own message as a warning. Everything
    /// else goes to the unknown-error dialog.
    /// </summary>
    protected override void OnClicked()
    {
      try
      {
        // No comparer survives the click; each run starts from a new instance.
        new He7ModelComparer(CurrentProject.Structure).CreateSelectionByAttribute();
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
