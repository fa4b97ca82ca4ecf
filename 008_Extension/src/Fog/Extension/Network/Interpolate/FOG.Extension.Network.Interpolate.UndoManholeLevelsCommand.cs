/*
 * Changes the status of manholes in the current longitudinal profile from one chosen status to
 * another. With the editor window visible, it opens FormChangeStatus, filled with the short and
 * full manhole status lists from the project's values manager. Only when the user confirms with OK
 * does it pass the chosen from and to statuses to the editor dialog and show the result.
 * Cancelling changes nothing. Without a visible editor window an info message appears.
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

    [Guid("ea523d4d-9f1c-4d6d-b352-74040d917ef0"),
    ClassInterface(ClassInterfaceType.None),
    ComVisible(true),
    ProgId("FOG.Extension.Network.UndoManholeLevelsCommand")]
    public sealed class UndoManholeLevelsCommand : FogMxCommand
    {
        public UndoManholeLevelsCommand()
        {
            base.BitmapName = "FOG.Extension.Network.Interpolate.res.UndoManholeLevelsCommand.bmp";
            base.ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Network_UndoManholeLevelsCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.UNDO_MANHOLE_LEVELS_COMMAND);
        }

        protected override void OnClicked()
        {
            IDockableWindow dw = CurrentProject.Structure.LongitudinalSections.EditorDockableWindow;
            if (dw != null && dw.IsVisible())
            {
                // The using block disposes the form when the block ends, whether or not the change
                // ran; FromStatus and ToStatus are read before that happens.
                using (FormChangeStatus fcs = new FormChangeStatus(CurrentProject.Structure.ValuesManager.GetShortListTypeStatusManhole()
                    , CurrentProject.Structure.ValuesManager.GetFullListTypeStatusManhole()))
                {
                    // Any result other than OK, such as closing the form, skips the status change
                    // and shows nothing.
                    if (fcs.ShowDialog(Context.ApplicationWnd) == DialogResult.OK)
                    {

                        // UserData is fetched only after OK, so a cancelled dialog never touches
                        // the editor window's data.
                        ILongitudalProfileDialog lpDialog = (ILongitudalProfileDialog)dw.UserData;
                        ICommandResult result = lpDialog.RunCommandChangeManholeStatus(fcs.FromStatus, fcs.ToStatus);
                        result.Show(Context.ApplicationWnd);

                    }
                }

            }
            else
                Context.ShowInfoMessage(Common.Properties.Resources.NO_PROFILE);
        }

        protected override bool IsEnabled()
        {
            // Enabled for any project type, Kos included, while the current project is being
            // edited.
            return base.IsEnabled() && Extension.Editor.IsEditingCurrentProject;
        }
    }
}
