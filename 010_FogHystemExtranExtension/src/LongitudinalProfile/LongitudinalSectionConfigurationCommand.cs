/*
 * Menu command for HystemExtran7 projects that runs the longitudinal section configuration
 * workflow from the project's native assistants factory. It follows the same cast-and-run pattern
 * as the profile manager command, with an extra handler for FogWorkspaceStartEditingException.
 */
using FOG.Common;
using Fog.Extension.Impl;
using FOG.Project;
using FogHeInterfaces;
using System;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.LongitudinalProfile
{
  [ComVisible(true)]
  [Guid("F5F24D57-FD51-419E-AB65-CA9079F0DF03")]
  [ProgId("Fog.HystemExtran.Extension.LongitudinalProfile.LongitudinalSectionConfigurationCommand")]
  [ClassInterface(ClassInterfaceType.None)]
  public class LongitudinalSectionConfigurationCommand : FogMxCommand
  {
    public LongitudinalSectionConfigurationCommand()
    {
      BitmapName = "Fog.Extension.LongitudinalProfile.res.OptionProfile.bmp";
      CommandName = "Fog_HystemExtran_Extension_LongitudinalProfile_LongitudinalSectionConfigurationCommand";
      ResetCaptionMessageTooltip();
    }

    protected override bool IsDialogOpeningCommand => true;

    public override void ResetCaptionMessageTooltip() => 
      SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown, FOG.Project.HystemExtran7.Properties.Resources.LONGITUDINAL_SECTION_CONFIG);

    protected override void OnClicked()
    {
      try
      {
        ((IHe7NativeAssistantsFactoryProvider) CurrentProjectStructure.ParameterSetManager).NativeAssistantsFactory.CreateLongitudinalSectionConfigurationWorkflow().Run();
      }
      catch (NotApplicableDataException ap)
      {
        Context.ShowInfoMessage(ap.Message);
      }
      catch (FogWorkspaceStartEditingException ex)
      {
        // This exception gets its own text: the exception message, a blank line, then the
        // DATA_FRAME_SHIFT_ERROR resource text, shown as an error rather than an unknown failure.
        // The catch must stay above the general Exception catch, because C# rejects a catch that
        // an earlier one already covers.
        string message = ex.Message + Environment.NewLine + Environment.NewLine + FOG.Project.HystemExtran7.Properties.Resources.DATA_FRAME_SHIFT_ERROR;
        Context.ShowErrorMessage(message);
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
