/*
 * Adds a COM-registered command that asks the HystemExtran 7 catchment engine to create a new
 * housing estate. It opens a dialog and is enabled only for HystemExtran7 projects whose workspace
 * is in edit state. It catches only NotApplicableDataException and shows that exception's message
 * as information. Any other exception is not caught here.
 */
using System;
using ESRI.ArcGIS.ADF.CATIDs;
using System.Runtime.InteropServices;

using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;

using FogHeInterfaces;

using FOG.Interfaces;
using FOG.Project.HystemExtran7.Design;

namespace Fog.HystemExtran.Extension.Catchment
{

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1a1cea95-0a69-4c8a-a7b8-6956bbbf190d")]
    [ProgId("Fog.HystemExtran.Extension.Catchment.CreateNewHousingEstateCommand")]
    public class CreateNewHousingEstateCommand : FogMxCommand
    {
        public CreateNewHousingEstateCommand()
        {
            base.BitmapName = "Fog.HystemExtran.Extension.Catchment.res.CreateNewHousingEstateCommand.bmp";

            this.ResetCaptionMessageTooltip();

            base.CommandName = "Fog_HystemExtran_Extension_Catchment_CreateNewHousingEstateCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get
            {
                return true;
            }
        }

        #region Overrides

        public override void ResetCaptionMessageTooltip()
        {
            base.SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown, Resources.CREATE_NEW_HOUSING_ESTATE_COMMAND_CAPTION);
        }

        protected override void OnClicked()
        {
            try
            {
                // A project without a catchment makes the click do nothing.
                if (base.CurrentProject.Structure.Catchment != null)
                    ((IHe7CatchmentEngine)base.CurrentProject.Structure.Catchment).CreateNewHousingEstate();
            }
            catch (FOG.Project.NotApplicableDataException ex)
            {
                base.Context.ShowInfoMessage(ex.Message);
            }
        }
        #endregion

        #region Protected Members
        protected override bool IsEnabled()
        {
            // All three conditions must hold, and the workspace edit-state check runs last.
            return base.IsEnabled() &&
                   base.CurrentProjectType == ProjectTypes.HystemExtran7 &&
                   base.Context.IsWorkspaceInEditState(base.CurrentProject.Structure.Workspace);
        }
        #endregion
    }
}
