/*
 * Overrides the base pipe renaming command so that a click calls
 * RenamePipesAccordingToUpperManhole on a He7BatchRenamer built from the current project
 * structure. Validation failures are shown as error messages and any other exception as an
 * unknown-error message.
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
    /// This command action renames all the pipes connected to a manhole with the properties of this manhole
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.ProjectManagement.BatchRenamePipesAccordingToUpperManholeCommand")]
    [Guid("33B8D76D-1DCF-412A-96E9-239010171750")]
    public class BatchRenamePipesAccordingToUpperManholeCommand : Fog.Extension.ProjectManagement.BatchRenamePipesAccordingToUpperManholeCommand
    {
        public BatchRenamePipesAccordingToUpperManholeCommand()
        {
            // Set after the base constructor has run, so this name replaces any value assigned
            // there.
            CommandName = "Fog_HystemExtran_Extension_ProjectManagement_BatchRenamePipesAccordingToUpperManholeCommand";
        }

        protected override bool IsDialogOpeningCommand => true;

        protected override void OnClicked()
        {
            try {
                // He7BatchRenamer is assigned to a BatchRenamer variable, so it must derive from
                // that type; a new renamer is made per click.
                BatchRenamer batchRenamer = new He7BatchRenamer(CurrentProjectStructure);
                batchRenamer.RenamePipesAccordingToUpperManhole();
            } catch (FogValidationException excep) {
                // Unlike the general batch renaming command, validation failures here appear as
                // errors rather than warnings.
                Context.ShowErrorMessage(excep.Message);
            } catch (Exception excep) {
                Context.ShowUnknownErrorMessage(excep);
            }
        }
    }
}
