/*
 * Changes the status of pipes in the current longitudinal profile. If the editor window is
 * visible, it opens FormChangeStatus with the short and full pipe status lists from the values
 * manager. Once the user confirms with OK, it hands the chosen from and to statuses to the editor
 * dialog and shows the result. Without a visible window it shows a warning, where the manhole
 * variant shows an info message. The command is disabled for Kos projects and outside an editing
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
    [Guid("cdb32451-80e7-402b-a711-1c1d58ce391f"),
    ClassInterface(ClassInterfaceType.None),
    ComVisible(true),
    ProgId("FOG.Extension.Network.UndoPipeLevelsCommand")]
    public sealed class UndoPipeLevelsCommand : FogMxCommand
    {
        public UndoPipeLevelsCommand()
        {
            base.BitmapName = "FOG.Extension.Network.Interpolate.res.UndoPipeLevelsCommand.bmp";
            base.ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Network_UndoPipeLevelsCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.UNDO_PIPE_LEVELS_COMMAND);
        }

        protected override void OnClicked()
        {
            IDockableWindow dw = CurrentProject.Structure.LongitudinalSections.EditorDockableWindow;
            if (dw != null && dw.IsVisible())
            {
                // The pipe status lists come from GetShortListTypeStatusPipe and
                // GetFullListTypeStatusPipe, the pipe counterparts of the manhole lists used by
                // the manhole status command.
                using (FormChangeStatus fcs = new FormChangeStatus(CurrentProject.Structure.ValuesManager.GetShortListTypeStatusPipe()
                    , CurrentProject.Structure.ValuesManager.GetFullListTypeStatusPipe()))
                {
                    // Only OK triggers the change; every other dialog result leaves the pipes as
                    // they are and the form is disposed.
                    if (fcs.ShowDialog(Context.ApplicationWnd) == DialogResult.OK)
                    {

                        ILongitudalProfileDialog lpDialog = (ILongitudalProfileDialog)dw.UserData;
                        // The form's FromStatus and ToStatus are passed straight through, so
                        // whatever FormChangeStatus allows as a pair is what the dialog receives.
                        ICommandResult result = lpDialog.RunCommandChangePipesStatus(fcs.FromStatus, fcs.ToStatus);
                        result.Show(Context.ApplicationWnd);

                    }
                }

            }
            else
                Context.ShowWarningMessage(Common.Properties.Resources.NO_PROFILE);
        }

        protected override bool IsEnabled()
        {
            // The Kos exclusion sets this apart from the manhole status command, which is enabled
            // for every project type.
            return base.IsEnabled() && CurrentProject.ProjectType != ProjectTypes.Kos && Extension.Editor.IsEditingCurrentProject;
        }
    }
}
