/*
 * Toolbar command that opens the current project's data transfer dialog. The constructor sets the
 * icon, caption and command name, and a click passes control to the project's data transferer,
 * with failures reported through Context messages.
 */
using System;
using System.Windows.Forms;
using FOG.Extension.Properties;
using FOG.Common;
using FOG.GraphControls;
using Fog.Extension.Impl;
using FOG.Common.Controls;
using FOG.Project;

namespace Fog.Extension.ImportExport
{
    public abstract class DataTransferCommand : FogMxCommand
    {
        protected DataTransferCommand()
        {
            BitmapName = @"Fog.Extension.ImportExport.res.DataTransferCommand.bmp";

            ResetCaptionMessageTooltip();
            CommandName = @"Base_DataTransferCommand";
        }
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown,
                                   Resources.DATA_TRANSFER_COMMAND_CAPTION);
        }
        protected override void OnClicked()
        {
            try
            {
                // When the current project is not being edited, the user gets a yes/no question
                // first; any answer other than Yes returns without opening the dialog.
                if (!Extension.Editor.IsEditingCurrentProject &&
                    CommonUtils.ShowYesNoQuestion(CurrentProject.OwnerHWnd, FOG.Common.Properties.Resources.QUESTION_IMPORT_WITHOUT_UNDO_OPTION) != DialogResult.Yes)
                {
                    return;
                }

                CurrentProject.DataTransferer.ShowDataTransferDialog();
            }
            catch (UserCanceledException)
            {
                // A user cancellation is shown as a warning, not as an error; every other
                // exception goes to the generic unknown-error handler below.
                Context.ShowWarningMessage(FOG.Common.Properties.Resources.USER_CANCELED);
            }
            catch (Exception unexpEx)
            {
                Context.ShowUnknownErrorMessage(unexpEx);
            }
        }
    }
}
