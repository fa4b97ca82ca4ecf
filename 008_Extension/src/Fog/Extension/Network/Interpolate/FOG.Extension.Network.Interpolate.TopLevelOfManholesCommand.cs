/*
 * Interpolates manhole top levels through the longitudinal profile editor. If the editor dockable
 * window exists and is visible, the dialog stored in its UserData runs the interpolation and the
 * resulting ICommandResult is shown over the application window. Otherwise an info message reports
 * that there is no profile. Unlike the pipe interpolation commands, this one needs only an editing
 * session on the current project.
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
    [Guid("23da3a23-3237-4e8e-b9ba-3cecb4bf5623"),
    ClassInterface(ClassInterfaceType.None),
    ComVisible(true),
    ProgId("FOG.Extension.Network.TopLevelOfManholesCommand")]
    public sealed class TopLevelOfManholesCommand : FogMxCommand
    {
        public TopLevelOfManholesCommand()
        {
            base.BitmapName = "FOG.Extension.Network.Interpolate.res.TopLevelOfManholesCommand.bmp";
            base.ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Network_TopLevelOfManholesCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.TOP_LEVEL_OF_MANHOLES_COMMAND);
        }

        protected override void OnClicked()
        {
            IDockableWindow dw = CurrentProject.Structure.LongitudinalSections.EditorDockableWindow;
            if (dw != null && dw.IsVisible())
            {
                // The cast assumes UserData holds an ILongitudalProfileDialog; another type throws
                // InvalidCastException out of the click handler.
                ILongitudalProfileDialog lpDialog = (ILongitudalProfileDialog)dw.UserData;
                ICommandResult result = lpDialog.RunCommandInterpolateTopManhole();
                result.Show(Context.ApplicationWnd);
            }
            else
                Context.ShowInfoMessage(Common.Properties.Resources.NO_PROFILE);
        }

        protected override bool IsEnabled()
        {
            // No project-type check is made, so Kos projects can use this command too, as long as
            // the current project is being edited.
            return base.IsEnabled() && Extension.Editor.IsEditingCurrentProject;
        }
    }
}
