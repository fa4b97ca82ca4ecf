/*
 * Adds a COM-registered ArcMap command that asks the current project's catchment engine to assign
 * rain gauges. A click casts the project's catchment to IHe7CatchmentEngine and calls
 * AssignRaingauges. Any exception is shown through the context's generic error message. The
 * command is enabled only for HystemExtran7 projects whose workspace is in edit state.
 */
using System;
using ESRI.ArcGIS.ADF.CATIDs;
using System.Runtime.InteropServices;

using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;

using FogHeInterfaces;

using FOG.Interfaces;

namespace Fog.HystemExtran.Extension.Catchment
{

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("5ef7e4db-0ee7-47c2-8594-4d163bc702d9")]
    [ProgId("Fog.HystemExtran.Extension.Catchment.AssignRaingaugeCommand")]
    public sealed class AssignRaingaugeCommand : FogMxCommand
    {
        public AssignRaingaugeCommand()
        {
            base.BitmapName = "Fog.HystemExtran.Extension.Catchment.res.AssignRaingaugeCommand.bmp";

            this.ResetCaptionMessageTooltip();

            base.CommandName = "Fog_HystemExtran_Extension_Catchment_AssignRaingaugeCommand";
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
            base.SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown, Resources.ASSIGN_RAINGAUGES_COMMAND);
        }

        protected override void OnClicked()
        {
            try
            {
                // A project without a catchment makes the click do nothing. A catchment that does
                // not implement IHe7CatchmentEngine throws at the cast, and that exception ends in
                // the error message below.
                if (base.CurrentProject.Structure.Catchment != null)
                    ((IHe7CatchmentEngine)base.CurrentProject.Structure.Catchment).AssignRaingauges();
            }
            catch (Exception ex)
            {
                base.Context.ShowUnknownErrorMessage(ex);
            }
        }
        #endregion

        #region Protected Members

        protected override bool IsEnabled()
        {
            // All three conditions must hold, and they are checked left to right. The workspace
            // edit-state check runs only after the project type is known to be HystemExtran7.
            return base.IsEnabled() &&
                   base.CurrentProjectType == ProjectTypes.HystemExtran7 &&
                   base.Context.IsWorkspaceInEditState(base.CurrentProject.Structure.Workspace);
        }
        #endregion
    }
}
