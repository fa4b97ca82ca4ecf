/*
 * Imports design rainfall data. The project's Kostra data section is exported into a native object
 * model, ImportKostraXml reads a Kostra file into that model, and the section is imported back
 * with mode NewElements.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using PelraRo;

namespace FOG.Project.HystemExtran7.Assistants
{
    internal class He7ImportKostraAssistant : He7NativeAssistant
    {
        public He7ImportKostraAssistant(IFogStructure structure)
            : base(structure)
        {
        }

        protected override void RunUnsafe()
        {
            var exportOptions = new ExportToHe7NativeOptions(m_structure.Project);
            exportOptions.AddKostraDataSection();
            using (IHe7NativeObjectModel nativeModel = ExportToHe7NativeObjectModel(exportOptions, new ExportToHe7SpecialOptions(false, false)))
            {

                InitializeEditorManager(nativeModel.NativeObjectModel);
                var assistant = new ImportKostraXml(nativeModel.NativeObjectModel)
                {
                    Icon = AssistentIcon
                };
                // Imports only when ReadKostraFile returns true; otherwise nothing is imported and
                // the native model is simply disposed.
                if (assistant.ReadKostraFile())
                {
                    // update Editor Workspace
                    ImportResults(nativeModel);
                }       
            }
        }

        private void ImportResults(IHe7NativeObjectModel nativeModel)
        {
            // This assistant uses NewElements mode, unlike the All or NewOrReplace modes used by
            // the other assistants.
            var importOptions = new ImportFromHe7NativeOptions
                {ImportMode = He7NativeImportExportMode.NewElements};
            importOptions.AddKostraDataSection();
            ImportFromHe7NativeObjectModel(nativeModel, importOptions, Properties.Resources.DESIGN_RAINFALL_ASSISTANT);
        }
    }
}
