/*
 * COM-registered map command that starts splitting site areas on catchment borders through the
 * HystemExtran7 catchment engine. It is enabled only while a HystemExtran7 project's workspace is
 * in an edit session.
 */
using System.Runtime.InteropServices;
using FOG.Interfaces;
using FOG.Common;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Properties;
using ESRI.ArcGIS.ADF.CATIDs;

namespace FOG.Project.HystemExtran7.Commands
{
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("OBREREX.Project.HystemExtran7.Commands.He7DivideSiteAreasOnCatchmentBorderCommand")]
    [ComVisible(true)]
    [Guid("FCF8FBDF-BCDE-4226-9484-E17AFEC36957")]
    public class He7DivideSiteAreasOnCatchmentBorderCommand : OBREREXMxCommand
    {
        public He7DivideSiteAreasOnCatchmentBorderCommand()
        {
            // Embedded button image, then category and caption set-up, with the caption text also
            // used to name the division's edit operation.
            BitmapName = "OBREREX.Project.HystemExtran7.Commands.res.DivideSiteAreasOnCatchmentBorderCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "FOGHE7_DivideSiteAreasOnCatchmentBorderCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                Resources.DIVIDE_SITE_AREAS_ON_CATCHMENT_BORDER_COMMAND_CAPTION);
        }

        protected override void OnClicked()
        {
            try
            {
                // Skipped when no catchment engine exists; an engine of another type makes the
                // cast throw.
                if(CurrentProject.Structure.Catchment  != null)
                    ((He7CatchmentEngine)CurrentProject.Structure.Catchment).DivideSiteAreasOnCatchmentBorder();
            }
            catch(NotApplicableDataException e)
            {
                // Data that cannot be processed is reported as an information message instead of
                // an error.
                Context.ShowInfoMessage(e.Message);
            }
        }

        protected override bool IsEnabled()
        {
            // Requires the base checks, a HystemExtran7 project and an open edit session on its
            // workspace.
            return base.IsEnabled() &&
                CurrentProjectType == ProjectTypes.HystemExtran7 &&
                Context.IsWorkspaceInEditState(CurrentProject.Structure.Workspace);
        }
    }
}
