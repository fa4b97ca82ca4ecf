/*
 * Generates dry weather flow time patterns. The project's dry weather flow section is exported
 * into a native object model, the FrmZeitmusterAssistent dialog edits that model, and on OK the
 * dry weather flow pattern section is imported back with mode All.
 */
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using Evdania.HE_Editor.Core;

namespace FOG.Project.HystemExtran7.Assistants
{
    /// <summary>
    /// Assistant used to generate time patterns for dry weather flow
    /// </summary>
    internal class He7FlowPatternAssistant : He7NativeAssistant
    {
        public He7FlowPatternAssistant(IFogStructure structure) : base(structure)
        {
        }

        protected override void RunUnsafe()
        {
            var exportOptions = new ExportToHe7NativeOptions(m_structure.Project);
            exportOptions.AddDryWeatherFlowSection();
            using (IHe7NativeObjectModel nativeModel = ExportToHe7NativeObjectModel(exportOptions, new ExportToHe7SpecialOptions(false, false)))
            {
                InitializeEditorManager(nativeModel.NativeObjectModel);

                using (var dlg = new FrmZeitmusterAssistent(nativeModel.NativeObjectModel))
                {
                    if (AssistentIcon != null)
                    {
                        dlg.Icon = AssistentIcon;
                    }
                    // Cancelling returns before the import, so nothing is written to the project;
                    // the using block still disposes the native model.
                    if (dlg.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
                        return;
                }

                // The import reads the edited model, so it has to run inside the using block,
                // before the model is disposed.
                ImportResults(nativeModel);
            }
        }

        private void ImportResults(IHe7NativeObjectModel nativeModel)
        {
            var importOptions = new ImportFromHe7NativeOptions
                {ImportMode = He7NativeImportExportMode.All};
            importOptions.AddDryWeatherFlowPatternSection();
            ImportFromHe7NativeObjectModel(nativeModel, importOptions, Properties.Resources.FLOW_PATTERN_ASSISTANT);
        }
    }
}
