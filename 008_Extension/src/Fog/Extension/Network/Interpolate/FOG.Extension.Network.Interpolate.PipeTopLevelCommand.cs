/*
 * Runs interpolation of pipe top levels through the longitudinal profile editor. When the editor
 * dockable window exists and is visible, the dialog stored in its UserData performs the
 * interpolation. The resulting ICommandResult is then shown over the application window; otherwise
 * the user gets the no-profile info message. The command is enabled only during editing of the
 * current project, and never for Kos projects.
 */
using System;

using System.Windows.Forms;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Controls;

using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Framework;
using FOG.Extension.Base;
using Fog.Extension.Impl;


namespace FOG.Extension.Network.Interpolate
{
    [Guid("c68291c1-8ce4-4753-9ce5-6ef70dd28279"),
    ClassInterface(ClassInterfaceType.None),
    ComVisible(true),
    ProgId("FOG.Extension.Network.PipeTopLevelCommand")]
    public sealed class PipeTopLevelCommand : FogMxCommand
    {
        public PipeTopLevelCommand()
        {
            base.BitmapName = "FOG.Extension.Network.Interpolate.res.PipeTopLevelCommand.bmp";
            base.ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Network_PipeTopLevelCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.PIPE_TOP_LEVEL_COMMAND);
        }

        protected override void OnClicked()
        {
            IDockableWindow dw = CurrentProject.Structure.LongitudinalSections.EditorDockableWindow;
            if (dw != null && dw.IsVisible())
            {
                // The dialog is taken from the window's UserData on every click rather than
                // cached, so it always matches the window that is open now; a cast failure is not
                // handled here.
                ILongitudalProfileDialog lpDialog = (ILongitudalProfileDialog)dw.UserData;
                ICommandResult result = lpDialog.RunCommandInterpolateTopPipe();
                result.Show(Context.ApplicationWnd);
            }
            else
                Context.ShowInfoMessage(Common.Properties.Resources.NO_PROFILE);
        }

        protected override bool IsEnabled()
        {
            // Same enabling rule as the invert-level command; the manhole top-level command leaves
            // out the Kos exclusion.
            return base.IsEnabled() && CurrentProject.ProjectType != ProjectTypes.Kos && Extension.Editor.IsEditingCurrentProject;
        }
    }
}
