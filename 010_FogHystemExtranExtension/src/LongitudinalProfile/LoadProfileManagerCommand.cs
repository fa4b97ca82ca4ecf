/*
 * Menu command for HystemExtran7 projects. On click it takes the native assistants factory from
 * the current project's parameter set manager, then creates and runs its longitudinal section
 * definition workflow. Any exception becomes a message box instead of escaping the handler.
 */
using FOG.Common.Properties;
using Fog.Extension.Impl;
using FOG.Project;
using FOG.Project.GUI;
using FogHeInterfaces;
using ESRI.ArcGIS.Geodatabase;
using System;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.LongitudinalProfile
{
  [Guid("44712d41-95bf-4323-b007-411e82f537a5")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("Fog.HystemExtran.Extension.LongitudinalProfile.LoadProfileManagerCommand")]
  [ComVisible(true)]
  public sealed class LoadProfileManagerCommand : FogMxCommand
  {
    public LoadProfileManagerCommand()
    {
      ButtonType = FOG.Interfaces.FogButtonTypes.Simple;
      BitmapName = "Fog.Extension.LongitudinalProfile.res.LoadProfileManager.bmp";
      ResetCaptionMessageTooltip();
      CommandName = "Fog_HystemExtran_Extension_LongitudinalProfile_LoadProfileManagerCommand";
    }

    protected override bool IsDialogOpeningCommand => true;

    public override void ResetCaptionMessageTooltip() => SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown, Fog.HystemExtran.Extension.Properties.Resources.LOAD_PROFILE_MANAGER_COMMAND);

    /// <summary>
    /// The cast throws InvalidCastException if the parameter set manager does not implement the
    /// provider interface. That exception lands in the last catch and is shown as an unknown error.
    /// </summary>
    protected override void OnClicked()
    {
      try
      {
        ((IHe7NativeAssistantsFactoryProvider) CurrentProjectStructure.ParameterSetManager).NativeAssistantsFactory.CreateLongitudinalSectionDefinitionWorkflow().Run();
      }
      catch (NotApplicableDataException ap)
      {
        // Data the workflow cannot use is reported as information carrying the exception's own
        // text, not as an error.
        Context.ShowInfoMessage(ap.Message);
      }
      catch (Exception e)
      {
        Context.ShowUnknownErrorMessage(e);
      }
    }

    protected override bool IsEnabled()
    {
      return base.IsEnabled() && this.CurrentProjectType == FOG.Interfaces.ProjectTypes.HystemExtran7;
    }
  }
}
