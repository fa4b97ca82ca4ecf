/*
 * Exports the risk class section and lets the user edit it in FrmRisikoklassenAssistent, on the
 * native model cast to ExtranSystem. On OK it trims two text fields and imports the risk classes
 * back in mode NewElements.
 */
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using FOG.Project.HystemExtran7.Properties;
using Evdania.HE_Editor.Core.Assistenten;

namespace FOG.Project.HystemExtran7.Assistants
{
    internal class HeRiskClassAssistant : He7NativeAssistant
    {
        public HeRiskClassAssistant(IFogStructure structure)
            : base(structure)
        {
        }

        protected override void RunUnsafe()
        {
            var exportOptions = new ExportToHe7NativeOptions(m_structure.Project);
            exportOptions.AddRiskClassSection();
            using (var nativeModel = ExportToHe7NativeObjectModel(exportOptions, new ExportToHe7SpecialOptions(false, false)))
            {
                // Validation and editor setup run on the model before the form is built over it.
                nativeModel.Validate();
                InitializeEditorManager(nativeModel.NativeObjectModel);

                using (var frmConceptAssistant = new FrmRisikoklassenAssistent((Evdania.Extran.Data.DataObjects.ExtranSystem)nativeModel.NativeObjectModel))
                {
                    if (AssistentIcon != null)
                    {
                        frmConceptAssistant.Icon = AssistentIcon;
                    }

                    // Closing without OK skips both the trimming and the import.
                    if (frmConceptAssistant.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
                    {
                        return;
                    }
                }

                ImportResults(nativeModel);
            }
        }

        private void ImportResults(IHe7NativeObjectModel nativeModel)
        {
            // Auswirkung and Ort are cut to 200 characters before import: a 250-character value
            // keeps characters 0 to 199, while null or shorter values are left as they are.
            foreach (var dbEntry in nativeModel.NativeObjectModel.GetList<Evdania.Extran.Data.DataObjects.RisikoklasseDO>())
            {
                if (dbEntry.Auswirkung != null && dbEntry.Auswirkung.Length > 200)
                {
                    dbEntry.Auswirkung = dbEntry.Auswirkung.Substring(0, 200);
                }
                
                if (dbEntry.Ort != null && dbEntry.Ort.Length > 200)
                {
                    dbEntry.Ort = dbEntry.Ort.Substring(0, 200);
                }
            }

            // Mode NewElements is used here, unlike the All mode of the parameter and soil
            // assistants.
            var importOptions = new ImportFromHe7NativeOptions {ImportMode = He7NativeImportExportMode.NewElements};
            importOptions.AddRiskClassSection();

            ImportFromHe7NativeObjectModel(
                nativeModel,
                importOptions,
                Resources.FLAT_CONCEPT_ASSISTANT);
        }
    }
}
