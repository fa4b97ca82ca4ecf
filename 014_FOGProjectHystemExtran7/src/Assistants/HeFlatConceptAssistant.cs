/*
 * Exports network elements, open channels, special cross sections and groups into a native model.
 * It asks FrmPauschalKonzeptAssistent for a RauhigkeitenPauschalwerte set, applies that set with
 * AssistentPauschalkonzept, and imports pipes, pipe losses and Q and H controllers back. The
 * native model is cast to ExtranSystem for both the form and the execution, so it must be of that
 * type.
 */
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using FOG.Project.HystemExtran7.Properties;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core;

namespace FOG.Project.HystemExtran7.Assistants
{
    internal class HeFlatConceptAssistant : He7NativeAssistant
    {
        public HeFlatConceptAssistant(IFogStructure structure)
            : base(structure)
        {
        }

        protected override void RunUnsafe()
        {
            var exportOptions = new ExportToHe7NativeOptions(m_structure.Project);
            exportOptions.AddNetworkElementsSection();
            exportOptions.AddOpenChannels();
            exportOptions.AddSpecialCrossSections();
            exportOptions.AddGroupSection();
            using (var nativeModel = ExportToHe7NativeObjectModel(exportOptions, new ExportToHe7SpecialOptions(false, false)))
            {
                nativeModel.Validate();
                InitializeEditorManager(nativeModel.NativeObjectModel);

                // Declared outside the form's using so the chosen values survive the form's
                // disposal.
                FrmPauschalKonzeptAssistent.RauhigkeitenPauschalwerte rauhigkeitenPauschal;
                using (var frmConceptAssistant
                    = new FrmPauschalKonzeptAssistent((ExtranSystem)nativeModel.NativeObjectModel))
                {
                    if (AssistentIcon != null)
                    {
                        frmConceptAssistant.Icon = AssistentIcon;
                    }

                    // On any result but OK, nothing is executed or imported.
                    if (frmConceptAssistant.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
                    {
                        return;
                    }

                    rauhigkeitenPauschal = frmConceptAssistant.RauhigkeitenPauschal;
                }

                // Runs on the native model after the dialog has closed; the import that follows
                // reads the changes it made.
                AssistentPauschalkonzept.Execute(
                    (ExtranSystem)nativeModel.NativeObjectModel,
                    rauhigkeitenPauschal);

                ImportResults(nativeModel);
            }
        }

        private void ImportResults(IHe7NativeObjectModel nativeModel)
        {
            var importOptions = new ImportFromHe7NativeOptions
            {
                ImportMode = He7NativeImportExportMode.All
            };
            // Only these four sections come back; open channels and special cross sections are
            // exported but not listed here.
            importOptions.AddPipeSection();
            importOptions.AddPipeLosses();
            importOptions.AddQControllersSection();
            importOptions.AddHControllersSection();

            ImportFromHe7NativeObjectModel(
                nativeModel,
                importOptions,
                Resources.FLAT_CONCEPT_ASSISTANT);
        }
    }
}
