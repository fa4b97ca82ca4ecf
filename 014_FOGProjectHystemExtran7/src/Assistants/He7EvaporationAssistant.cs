/*
 * Runs the evaporation assistant on a native object model exported from the project with the
 * evaporation and dry weather flow sections. The editor manager is initialized on that model and
 * the FrmVerdunstungsAssistent dialog edits it. Only when the dialog closes with OK are the
 * evaporation and dry weather flow pattern sections imported back, with mode All, and the native
 * model is disposed in every case.
 */
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using Evdania.HE_Editor.Core;

namespace FOG.Project.HystemExtran7.Assistants
{
    internal class He7EvaporationAssistant : He7NativeAssistant
    {
        public He7EvaporationAssistant(IFogStructure structure) : base(structure)
        {
        }

        protected override void RunUnsafe()
        {
            var exportOptions = new ExportToHe7NativeOptions(m_structure.Project);
            exportOptions.AddEvaporationSection();
            exportOptions.AddDryWeatherFlowSection();
            using (IHe7NativeObjectModel nativeModel = ExportToHe7NativeObjectModel(exportOptions, new ExportToHe7SpecialOptions(false, false)))
            {
                InitializeEditorManager(nativeModel.NativeObjectModel);
                using (var dlg = new FrmVerdunstungsAssistent(nativeModel.NativeObjectModel))
                {
                    // The dialog keeps its own icon when no assistant icon is set.
                    if (AssistentIcon != null)
                    {
                        dlg.Icon = AssistentIcon;
                    }
                    if (dlg.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
                        return;
                }
                // Runs after the dialog has been disposed but while the native model is still
                // open, because the import reads from that model.
                ImportResults(nativeModel);
            }
        }

        private void ImportResults(IHe7NativeObjectModel nativeModel)
        {
            var importOptions = new ImportFromHe7NativeOptions
                {ImportMode = He7NativeImportExportMode.All};
            importOptions.AddEvaporationSection();
            importOptions.AddDryWeatherFlowPatternSection();
            ImportFromHe7NativeObjectModel(nativeModel, importOptions, Properties.Resources.EVAPORATION_ASSISTANT);
        }
    }
}
