/*
 * A command that runs the longitudinal profile dialog's bottom-manhole interpolation and shows the
 * result it returns. It works only through the profile editor window: when that window is missing
 * or hidden, the user gets an information message and nothing else happens. The command is enabled
 * only while the current project is being edited.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Extension.Properties;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.Network;
using FOG.Project.Network.Construction;
using ESRI.ArcGIS.ArcMapUI;
using System.Linq;
using Fog.Extension.Impl;

namespace FOG.Extension.Network.Interpolate
{
    [Guid("2475b27d-7846-4c19-a9cd-191cd7e36dd0")]
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    [ProgId("FOG.Extension.Network.LowestLevelOfManholesCommand")]
    public sealed class LowestLevelOfManholesCommand : FogMxCommand
    {
        public LowestLevelOfManholesCommand()
        {
            BitmapName = "FOG.Extension.Network.Interpolate.res.LowestLevelOfManholesCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Network_LowestLevelOfManholesCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.LOWEST_LEVEL_OF_MANHOLES_COMMAND);
        }

        protected override void OnClicked()
        {
            IDockableWindow dockableWindow = CurrentProject.Structure.LongitudinalSections.EditorDockableWindow;
            // The interpolation runs only when the profile editor window exists and is currently
            // visible; its UserData is taken to be the profile dialog.
            if (dockableWindow != null && dockableWindow.IsVisible())
            {
                ILongitudalProfileDialog profileDialog =
                          (ILongitudalProfileDialog)dockableWindow.UserData;
                // The dialog performs the interpolation and returns a result object, which shows
                // itself with the main application window as owner.
                ICommandResult r = profileDialog.RunCommandInterpolateBottomManhole();
                r.Show(Context.ApplicationWnd);
                return;
            }

            // Reached only when the window is missing or hidden, so the command does nothing
            // beyond telling the user that no profile is open.
            Context.ShowInfoMessage(Common.Properties.Resources.NO_PROFILE);
        }

        protected override bool IsEnabled()
        {
            // Enabled only when the base allows it and the editor is editing the current project.
            return base.IsEnabled() && Extension.Editor.IsEditingCurrentProject;
        }
    }
}
