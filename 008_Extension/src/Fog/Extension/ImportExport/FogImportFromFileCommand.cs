/*
 * Command that imports data into the current project's simulation through the simulation's Import
 * method. It is enabled only when the base checks pass and a simulation exists. Outside an edit
 * session a click first asks for confirmation. Failures are sorted by type: an abort shows as
 * information, a validation problem as a warning, and an export/import error as an error message
 * that includes and logs any inner exception. Anything else goes to the generic error dialog.
 */
using System;
using System.Windows.Forms;
using FOG.Extension.Properties;
using FOG.Common;
using Fog.Extension.Impl;
using FOG.Common.Controls;
using FOG.Project;
using FOG.Project.ExportImport;
using Evdania.Logger;

namespace Fog.Extension.ImportExport
{
    public abstract class FogImportFromFileCommand : FogMxCommand
    {
        protected FogImportFromFileCommand()
        {
            BitmapName = @"Fog.Extension.ImportExport.res.FOGImporFromFileCommand.bmp";

            ResetCaptionMessageTooltip();
            CommandName = @"FOGSimulation_FOGImporFromFileCommand";
        }
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown,
                                   Resources.IMPORT_FROM_FILE_COMMAND_CAPTION);
        }
        protected override void OnClicked()
        {
            try
            {
                // This is the same guard as in the data transfer command: without an active edit
                // session on this project, only a Yes answer lets the import go ahead.
                if (!Extension.Editor.IsEditingCurrentProject && 
                    CommonUtils.ShowYesNoQuestion(CurrentProject.OwnerHWnd, FOG.Common.Properties.Resources.QUESTION_IMPORT_WITHOUT_UNDO_OPTION) != DialogResult.Yes)
                {
                    return;
                }

                // The null-conditional call turns a missing simulation into a silent no-op.
                CurrentProject.Structure.Simulation?.Import(CurrentProject);
            }
            catch (OperationAbortedException)
            {
                Context.ShowInfoMessage(FOG.Common.Properties.Resources.USER_CANCELED);
            }
            catch (FogValidationException validEx)
            {
                Context.ShowWarningMessage(validEx.Message);
            }
            catch (FogExportImportException fogEx)
            {
                // When there is an inner exception, the user sees "<message>. ", two blank lines,
                // then the internal-error text and the inner message; the inner exception's full
                // ToString, stack trace included, goes to the log.
                if (fogEx.InnerException != null)
                {
                    Context.ShowErrorMessage(
                            fogEx.Message + ". " + Environment.NewLine + Environment.NewLine +
                            FOG.Common.Properties.Resources.INTERNAL_ERROR + " " + fogEx.InnerException.Message);
                    Logger.Log.Error(fogEx.InnerException.ToString());
                }
                else
                {
                    Context.ShowErrorMessage(fogEx.Message);
                }
            }
            catch (Exception unexpEx)
            {
                Context.ShowUnknownErrorMessage(unexpEx);
            }
        }
        protected override bool IsEnabled()
        {
            return base.IsEnabled() && CurrentProject.Structure.Simulation != null;
        }
    }
}
