/*
 * COM-registered map command that asks the HystemExtran7 catchment engine to fill storm catchments
 * with areas. It is enabled only for a HystemExtran7 project whose workspace is in an edit
 * session.
 */
using ESRI.ArcGIS.ADF.CATIDs;
using System.Runtime.InteropServices;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Commands
{
    [Guid("931BD662-9FC8-4f34-BB26-D40059386581")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("OBREREX.Project.HystemExtran7.Commands.He7FillCatchmentsWithAreaCommand")]
    [ComVisible(true)]
    public class He7FillCatchmentsWithAreaCommand : OBREREXMxCommand
    {
        public He7FillCatchmentsWithAreaCommand()
        {
            // Embedded button image, then category and caption initialisation.
            BitmapName = "OBREREX.Project.HystemExtran7.Commands.res.FillCatchmentsWithAreaCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "FOGHE7_FillCatchmentsWithAreaCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                Resources.FILL_CATCHMENT_WITH_AREAS_COMMAND_CAPTION);
        }

        protected override void OnClicked()
        {
            try
            {
                // Nothing happens when there is no catchment engine; an engine of any other type
                // fails the cast.
                if(CurrentProject.Structure.Catchment != null)
                    ((He7CatchmentEngine)CurrentProject.Structure.Catchment).FillStormCatchmentsWithAreas();
            }
            catch(NotApplicableDataException e)
            {
                // Only NotApplicableDataException is caught and shown as an information message.
                Context.ShowInfoMessage(e.Message);
            }
        }

        protected override bool IsEnabled()
        {
            // The command stays disabled unless the project is HystemExtran7 and its workspace is
            // being edited.
            return base.IsEnabled() &&
                CurrentProjectType == ProjectTypes.HystemExtran7 &&
                Context.IsWorkspaceInEditState(CurrentProject.Structure.Workspace);
        }
    }
}
