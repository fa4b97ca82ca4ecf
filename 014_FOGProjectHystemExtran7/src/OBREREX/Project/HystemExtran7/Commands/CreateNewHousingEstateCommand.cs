/*
 * COM-registered map command that asks the project's HystemExtran7 catchment engine to create a
 * new housing estate. It is enabled only for a HystemExtran7 project whose workspace is being
 * edited.
 */
using System.Runtime.InteropServices;
using FOG.Interfaces;
using FOG.Common;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Properties;
using ESRI.ArcGIS.ADF.CATIDs;

namespace FOG.Project.HystemExtran7.Commands
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B8C7DBB2-007C-4fa0-B261-805A666A85F9")]
    [ProgId("OBREREX.Project.HystemExtran7.Commands.CreateNewHousingEstateCommand")]
    public class CreateNewHousingEstateCommand : OBREREXMxCommand
    {
        public CreateNewHousingEstateCommand()
        {
            // Button image taken from an embedded resource, followed by the category and caption
            // set-up.
            BitmapName = "OBREREX.Project.HystemExtran7.Commands.res.CreateNewHousingEstateCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "FOGHE7_CreateNewHousingEstateCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                Resources.CREATE_NEW_HOUSING_ESTATE_COMMAND_CAPTION);
        }

        protected override void OnClicked()
        {
            try
            {
                // Does nothing when the structure has no catchment engine; any other engine type
                // fails the cast.
                if(CurrentProject.Structure.Catchment != null)
                    ((He7CatchmentEngine)CurrentProject.Structure.Catchment).CreateNewHousingEstate();
            }
            catch(NotApplicableDataException e)
            {
                // A NotApplicableDataException is shown to the user as an information message;
                // other exceptions propagate.
                Context.ShowInfoMessage(e.Message);
            }
        }

        protected override bool IsEnabled()
        {
            // All three conditions must hold, so the command stays disabled outside an edit
            // session.
            return base.IsEnabled() &&
                CurrentProjectType == ProjectTypes.HystemExtran7 &&
                Context.IsWorkspaceInEditState(CurrentProject.Structure.Workspace);
        }
    }
}
