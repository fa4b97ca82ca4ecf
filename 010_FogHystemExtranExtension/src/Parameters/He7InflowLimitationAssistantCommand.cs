/*
 * Menu command that runs the inflow limitation algorithm on the selected catchments of the current
 * project structure, instead of going through the native assistants factory. Cancellation,
 * validation failures and any other exception are each reported with a different message kind. The
 * command is enabled only for HystemExtran7 projects whose workspace is in edit state.
 */
using FOG.Common;
using FOG.Common.Controls;
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.HystemExtran7.Catchment.InflowLimitation;
using System;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Parameters
{
    /// <summary>
    /// Command that executes the custom algortithm definded in the class InflowLimitationAssistant
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.Parameters.He7InflowLimitationAssistantCommand")]
    [Guid("B122B4CE-6600-4958-B94B-D90588AFE7F3")]
    public class He7InflowLimitationAssistantCommand : FogMxCommand
    {
        public He7InflowLimitationAssistantCommand()
        {
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Extension_Parameters_He7InflowLimitationAssistantCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
              Resources.INFLOW_LIMITATION);
        }

        protected override void OnClicked()
        {
            try
            {
                // A new algorithm object is created on every click, so no state carries over
                // between runs.
                InflowLimitationAssistant algorithm = new InflowLimitationAssistant(CurrentProjectStructure);
                algorithm.CreateInflowLimitationsForSelectedCatchments();
            }
            catch (OperationAbortedException)
            {
                // An abort is shown as the common user-cancelled info message, not as an error.
                Context.ShowInfoMessage(FOG.Common.Properties.Resources.USER_CANCELED);
            }
            catch (FogValidationException excep)
            {
                // Validation failures display their own message as an error.
                Context.ShowErrorMessage(excep.Message);
            }
            catch (Exception excep)
            {
                // This catch-all must stay last; the more specific handlers above are reached only
                // because they come first.
                Context.ShowUnknownErrorMessage(excep);
            }
        }

        protected override bool IsEnabled()
        {
            return base.IsEnabled() && 
                CurrentProjectType == FOG.Interfaces.ProjectTypes.HystemExtran7 &&
                   Context.IsWorkspaceInEditState(((IFogDbContext)CurrentProject.Structure).Workspace);
        }
    }
}
