/*
 * Adds a COM-registered command that has the current project's catchment build its connection
 * geometries, passing the command caption along. A cancel, signalled by OperationAbortedException,
 * shows the user-canceled info message, and any other exception shows the generic error message.
 * The command is enabled only for HystemExtran projects that the extension's editor is currently
 * editing.
 */
using System;
using System.Runtime.InteropServices;

using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;

using FOG.Common;
using FOG.Interfaces;

namespace Fog.HystemExtran.Extension.Catchment
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("4d3e5d62-9077-434e-bb7b-09921932932d")]
    [ProgId("Fog.HystemExtran.Extension.Catchment.BuildConnectionGeometriesCommand")]
    public sealed class BuildConnectionGeometriesCommand : FogMxCommand
    {
        public BuildConnectionGeometriesCommand()
        {
            base.BitmapName = "Fog.HystemExtran.Extension.Catchment.res.BuildConnectionGeometriesCommand.bmp";
            
            this.ResetCaptionMessageTooltip();

            base.CommandName = "Fog_HystemExtran_Extension_Catchment_BuildConnectionGeometriesCommand";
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
            base.SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown, Resources.BUILD_CONNECTION_GEOMETRIES);
        }

        protected override void OnClicked()
        {
            // Without a project there is nothing to build, so the click is ignored without any
            // message.
            if (CurrentProject == null)
                return;

            try
            {
                CurrentProject.Structure.Catchment.BuildConnectionGeometries(Caption);
            }
            catch (OperationAbortedException)
            {
                Context.ShowInfoMessage(FOG.Common.Properties.Resources.USER_CANCELED);
            }
            catch (Exception ex)
            {
                Context.ShowUnknownErrorMessage(ex);
            }
        }

        #endregion

        #region Protected Members

        protected override bool IsEnabled()
        {
            // This command relies on the extension editor's editing state rather than on the
            // workspace edit-state check used by the rain gauge command.
            return base.IsEnabled() &&
                   IsCurrentProjectHystemExtran &&
                   Extension.Editor.IsEditingCurrentProject;
        }

        #endregion
    }
}
