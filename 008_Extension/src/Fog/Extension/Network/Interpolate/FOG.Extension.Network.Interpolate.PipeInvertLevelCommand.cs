/*
 * Runs interpolation of pipe bottom (invert) levels through the longitudinal profile editor. On
 * click it needs the editor dockable window to exist and be visible. It takes the editor dialog
 * from the window's UserData, runs the interpolation, and shows the returned ICommandResult over
 * the application window. Without a visible window it shows the no-profile info message. The
 * command is enabled only while the current project is being edited and is not a Kos project.
 */
using System;

using System.Windows.Forms;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Controls;

using FOG.Extension.Base;
using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Framework;
using Fog.Extension.Impl;


namespace FOG.Extension.Network.Interpolate
{
    [Guid("237dbf01-353e-4f0c-8e89-f51de80340fd"),
    ClassInterface(ClassInterfaceType.None),
    ComVisible(true),
    ProgId("FOG.Extension.Network.PipeInvertLevelCommand")]
    public sealed class PipeInvertLevelCommand : FogMxCommand
    {
        public PipeInvertLevelCommand()
        {
            base.BitmapName = "FOG.Extension.Network.Interpolate.res.PipeInvertLevelCommand.bmp";
            base.ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Network_PipeInvertLevelCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.PIPE_INVERT_LEVEL_COMMAND);
        }

        protected override void OnClicked()
        {
            IDockableWindow dw = CurrentProject.Structure.LongitudinalSections.EditorDockableWindow;
            if (dw != null && dw.IsVisible())
            {
                // UserData is cast directly, so the window must hold an ILongitudalProfileDialog;
                // any other object throws InvalidCastException, which is not caught in this
                // method.
                ILongitudalProfileDialog lpDialog = (ILongitudalProfileDialog)dw.UserData;
                ICommandResult result = lpDialog.RunCommandInterpolateBottomPipe();
                result.Show(Context.ApplicationWnd);
            }
            else
                Context.ShowInfoMessage(Common.Properties.Resources.NO_PROFILE);
        }

        protected override bool IsEnabled()
        {
            // Conditions are combined with &&, so Editor.IsEditingCurrentProject is read only for
            // projects that are not Kos.
            return base.IsEnabled() && CurrentProject.ProjectType != ProjectTypes.Kos && Extension.Editor.IsEditingCurrentProject;
        }
    }
}
