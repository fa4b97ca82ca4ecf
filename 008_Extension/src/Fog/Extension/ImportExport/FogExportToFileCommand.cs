/*
 * Command that exports the current project's simulation through the simulation's Export method. It
 * is enabled only while the base checks pass and the project structure has a simulation. An abort
 * is shown as information, export/import and validation failures show their own message as an
 * error, and anything else goes to the generic error dialog.
 */
using System;
using System.Windows.Forms;
using FOG.Extension.Properties;
using Fog.Extension.Impl;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Project;
using FOG.Project.ExportImport;

namespace Fog.Extension.ImportExport
{
    public abstract class FogExportToFileCommand : FogMxCommand
    {
        protected FogExportToFileCommand()
        {
            BitmapName = @"Fog.Extension.ImportExport.res.FOGExportToFileCommand.bmp";

            ResetCaptionMessageTooltip();
            CommandName = @"FOGSimulation_FOGExportToFileCommand";
        }
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown,
                                   Resources.EXPORT_TO_FILE_COMMAND);
        }
        protected override void OnClicked()
        {
            try
            {
                // With no simulation the click does nothing and shows no message.
                if (CurrentProject.Structure.Simulation != null)
                {
                    CurrentProject.Structure.Simulation.Export(CurrentProject);
                }
            }
            catch (OperationAbortedException)
            {
                // An aborted operation counts as a user cancellation and is shown as information,
                // not as an error.
                Context.ShowInfoMessage(FOG.Common.Properties.Resources.USER_CANCELED);
            }
            catch (FogExportImportException fogEx)
            {
                Context.ShowErrorMessage(fogEx.Message);
            }
            catch (FogValidationException fogEx)
            {
                Context.ShowErrorMessage(fogEx.Message);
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
