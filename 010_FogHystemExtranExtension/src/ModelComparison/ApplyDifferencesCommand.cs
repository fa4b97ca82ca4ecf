/*
 * Runs a model comparison on the current project and applies the differences it finds. A
 * He7ModelComparer is built over the project structure on each click. The command is enabled only
 * while the current project exists and is being edited. User cancellation is shown as information,
 * while validation errors and missing files or directories are shown as warnings. Any other
 * exception goes to the generic error dialog.
 */
using System;

using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;
using FOG.Project.HystemExtran7.ModelComparison;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using System.IO;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.ModelComparison
{
    [ComVisible(true)]
    [Guid("10BF5A15-4761-46E1-90DD-6719589DDBE4")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.ModelComparison.ApplyDifferencesCommand")]
    public class ApplyDifferencesCommand : FogMxCommand
    {
        public ApplyDifferencesCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_ModelComparison_ApplyDifferencesCommand";

            ResetCaptionMessageTooltip();
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.APPLY_DIFFERENCES);
        }

        protected override bool IsDialogOpeningCommand => true;

        protected override bool IsEnabled()
        {
            // Because this check guards OnClicked, OnClicked can use CurrentProject.Structure
            // without checking it for null first.
            return CurrentProject != null && Extension.Editor.IsEditingCurrentProject;
        }

        protected override void OnClicked()
        {
            try
            {
                // A new comparer is created per click, so no comparison state carries over between
                // clicks.
                var comparer = new He7ModelComparer(CurrentProject.Structure);

                comparer.ApplyDifferences();
            }
            catch (OperationAbortedException)
            {
                // A user cancel inside the comparer arrives as OperationAbortedException and is
                // reported as an info message, not as an error.
                Context.ShowInfoMessage(FOG.Common.Properties.Resources.USER_CANCELED);
            }
            catch (FogValidationException ex)
            {
                Context.ShowWarningMessage(ex.Message);
            }
            catch (DirectoryNotFoundException ex)
            {
                Context.ShowWarningMessage(ex.Message);
            }
            catch (FileNotFoundException ex)
            {
                Context.ShowWarningMessage(ex.Message);
            }
            catch (Exception ex)
            {
                Context.ShowUnknownErrorMessage(ex);
            }
        }
    }
}
