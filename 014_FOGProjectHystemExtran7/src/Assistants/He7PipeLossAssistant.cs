/*
 * Runs the individual concept assistant on pipe losses. It exports manholes, outlets, basins,
 * soakaways, pipes, pipe losses and groups, validates the model, and shows the form modally. On OK
 * it imports pipes and pipe losses back.
 */
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using FOG.Project.HystemExtran7.Validation;
using Evdania.HE_Editor.Core;

namespace FOG.Project.HystemExtran7.Assistants
{
    internal class He7PipeLossAssistant : He7NativeAssistant
    {
        public He7PipeLossAssistant(IFogStructure structure)
            : base(structure)
        {
        }

        protected override void RunUnsafe()
        {
            var options = new ExportToHe7NativeOptions(m_structure.Project);
            options.AddManholeSection();
            options.AddOutletSection();
            options.AddBasinSection();
            options.AddSoakawaySection();
            options.AddPipeSection();
            options.AddPipeLosses();
            options.AddGroupSection();
            using (var nativeModel = ExportToHe7NativeObjectModel(options, new ExportToHe7SpecialOptions(false, false)))
            {
                // If this throws FogValidationException, Run shows its message as a warning and no
                // form is opened.
                nativeModel.Validate();
                InitializeEditorManager(nativeModel.NativeObjectModel);
                using (var form = new FrmIndividualKonzeptAssistent(nativeModel.NativeObjectModel))
                {
                    if (AssistentIcon != null)
                        form.Icon = AssistentIcon;

                    // show the window
                    if (form.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
                    {
                        return;
                    }
                }

                ImportResults(nativeModel);
            }
        }

        /// <summary>
        /// Mode All is used with only the pipe and pipe-loss sections, so the other exported
        /// sections serve as context and are not written back.
        /// </summary>
        private void ImportResults(IHe7NativeObjectModel nativeModel)
        {
            var importOptions = new ImportFromHe7NativeOptions
            {
                ImportMode = He7NativeImportExportMode.All
            };
            importOptions.AddPipeSection();
            importOptions.AddPipeLosses();
            ImportFromHe7NativeObjectModel(nativeModel, importOptions, FOG.Project.HystemExtran7.Properties.Resources.CREATE_POINT_SOURCES_ASSISTANT_OPERATION);
        }
    }
}
