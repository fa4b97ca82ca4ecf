/*
 * Round-trips the soil type section. It exports the section into a native model, lets the user
 * edit it in FrmBodenklassenAssistent, and on OK imports the same section back in mode All. The
 * import happens inside the using block because the model is disposed when the block ends.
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
    internal class He7SoilClassAssistant : He7NativeAssistant
    {
        public He7SoilClassAssistant(IFogStructure structure)
            : base(structure)
        {
        }

        protected override void RunUnsafe()
        {
            var exportOptions = new ExportToHe7NativeOptions(m_structure.Project);
            exportOptions.AddSoilTypeSection();
            using (var nativeModel = ExportToHe7NativeObjectModel(exportOptions, new ExportToHe7SpecialOptions(false, false)))
            {
                InitializeEditorManager(nativeModel.NativeObjectModel);
                using (var frmClassAssistant = new FrmBodenklassenAssistent(nativeModel.NativeObjectModel))
                {
                    // The icon is optional; without one the form keeps its own.
                    if (AssistentIcon != null)
                    {
                        frmClassAssistant.Icon = AssistentIcon;
                    }

                    // Any result but OK skips the import, and the edits are dropped along with the
                    // disposed model.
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
            var importOptions
                = new ImportFromHe7NativeOptions
                      {
                          ImportMode = He7NativeImportExportMode.All
                      };
            // Only the soil type section is imported, matching the single section that was
            // exported.
            importOptions.AddSoilTypeSection();

            ImportFromHe7NativeObjectModel(
                nativeModel,
                importOptions,
                Resources.SOIL_CLASS_ASSISTANT);
        }
    }
}
