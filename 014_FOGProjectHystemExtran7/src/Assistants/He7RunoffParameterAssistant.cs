/*
 * Exports soil type, pollutant, runoff pollutant and runoff parameter sections into a native model
 * and lets the user edit them in FrmAbflussParameterAssistent. On OK it imports the pollutant,
 * runoff parameter and soil type sections back into the project. The native model lives only for
 * the using block, so the import has to run inside it.
 */
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using FOG.Project.HystemExtran7.Properties;
using Evdania.HE_Editor.Core;

namespace FOG.Project.HystemExtran7.Assistants
{
    internal class He7RunoffParameterAssistant : He7NativeAssistant
    {
        public He7RunoffParameterAssistant(IFogStructure structure)
            : base(structure)
        {
        }

        protected override void RunUnsafe()
        {
            var exportOptions = new ExportToHe7NativeOptions(m_structure.Project);
            exportOptions.AddSoilTypeSection();
            exportOptions.AddPollutantSection();
            exportOptions.AddRunoffPollutantSection();
            exportOptions.AddRunoffParameterSection();
            using (var nativeModel = ExportToHe7NativeObjectModel(exportOptions, new ExportToHe7SpecialOptions(false, false)))
            {
                InitializeEditorManager(nativeModel.NativeObjectModel);
                // The form is disposed before the import; only the native model carries the edits
                // onward.
                using (var frmClassAssistant = new FrmAbflussParameterAssistent(nativeModel.NativeObjectModel))
                {
                    if (AssistentIcon != null)
                    {
                        frmClassAssistant.Icon = AssistentIcon;
                    }

                    // Cancel or close returns early; the using still disposes the model and
                    // nothing is imported.
                    if (frmClassAssistant.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
                    {
                        return;
                    }
                }

                ImportResults(nativeModel);
            }
        }

        private void ImportResults(IHe7NativeObjectModel nativeModel)
        {
            // Mode All is passed; the runoff pollutant section is exported but not listed for
            // import here.
            var importOptions
                = new ImportFromHe7NativeOptions
                      {
                          ImportMode = He7NativeImportExportMode.All
                      };
            importOptions.AddPollutantSection();
            importOptions.AddRunoffParametersSection();
            importOptions.AddSoilTypeSection();

            ImportFromHe7NativeObjectModel(
                nativeModel,
                importOptions,
                Resources.RUNOFF_PARAMETER_ASSISTANT);
        }
    }
}
