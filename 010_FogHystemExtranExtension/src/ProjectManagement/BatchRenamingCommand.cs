/*
 * Overrides the base batch renaming command so that renaming runs through a He7BatchRenamer built
 * on the current project structure. PerformRename does the work. Validation failures are shown as
 * warnings and other exceptions as unknown-error messages.
 */
using FOG.Common.Controls;
using Fog.Extension.ProjectManagement;
using FOG.Project.Objects.BatchRenaming;
using FOG.Project.HystemExtran7.BatchRenaming;
using System;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.ProjectManagement
{
    /// <summary>
    /// This command action can be used to perform batch renaming of the object IDs or the labels of the map elements inside a project.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.ProjectManagement.BatchRenamingCommand")]
    [Guid("EF975FE5-BEF7-4E58-8C6F-788331B4B96C")]
    public sealed class BatchRenamingCommand : Fog.Extension.ProjectManagement.BatchRenamingCommand
    {
        public BatchRenamingCommand()
        {
            // Assigned after the base constructor runs, so it overrides any command name set
            // there.
            CommandName = "Fog_HystemExtran_Extension_ProjectManagement_BatchRenamingCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        protected override void OnClicked()
        {
            try
            {
                // A fresh renamer is created on each click from the project structure current at
                // that moment.
                BatchRenamer batchRenamer = new He7BatchRenamer(CurrentProjectStructure);
                batchRenamer.PerformRename();
            }
            catch (FogValidationException excep)
            {
                // Validation problems are warnings here, while the pipe renaming command shows
                // them as errors.
                Context.ShowWarningMessage(excep.Message);
            }
            catch (Exception excep)
            {
                Context.ShowUnknownErrorMessage(excep);
            }
        }
    }
}
