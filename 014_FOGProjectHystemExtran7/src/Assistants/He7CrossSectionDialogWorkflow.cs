/*
 * Runs the special cross-section (profile) editor on the project's special cross sections and
 * stores the confirmed result. RunUnsafe exports just that section, opens the profile dialog on
 * the model and imports it back after OK. RunForSection reuses the same path but first stores a
 * section name in a field. RunUnsafe reads that field to open the dialog directly on that profile.
 * The field is cleared again once Run has finished.
 */
using System.Windows.Forms;

using FOG.Interfaces;
using FOG.Project.HystemExtran7.Assistants.DialogWrapper;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using FOG.Project.HystemExtran7.Properties;

using FogHeInterfaces;

using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.Assistants
{
    /// <summary>
    /// Startet den Editor für die Sonderquerschnitte.
    /// </summary>
    /// <remarks>
    /// Der Editor zum Editieren der Sonderquerschnitte wird auch Porfileditor
    /// genannt.
    /// </remarks>
    internal class He7CrossSectionDialogWorkflow : He7NativeAssistant, IHe7CrossSectionWorkflow
    {
        /// <summary>
        /// Holds the profile to preselect only while RunForSection is executing; it is null during
        /// a plain Run, so no preselection happens then.
        /// </summary>
        private string m_crossSectionName;

        public He7CrossSectionDialogWorkflow(IFogStructure structure)
            : base(structure)
        { }

        protected override void RunUnsafe()
        {
            ExportToHe7NativeOptions options = new ExportToHe7NativeOptions(m_structure.Project);
            options.AddSpecialCrossSections();

            using (var nativeModel = ExportToHe7NativeObjectModel(options, new ExportToHe7SpecialOptions(false, false)))
            {
                InitializeEditorManager(nativeModel.NativeObjectModel);

                using (var dialog = new FrmProfilForFog { ExtranSystem = nativeModel.NativeObjectModel, Icon = AssistentIcon })
                {
                    //Falls die Methode RunForSection aufgerufen wurde, muss sofort im Dialog zur
                    //zugehörigen Section verzweigt werden.
                    if (!string.IsNullOrEmpty(m_crossSectionName))
                    {
                        // The stored name is looked up in the exported model, so it must match a
                        // special cross-section name as written to the native model.
                        var crossSection = nativeModel.NativeObjectModel.GetByName<SonderprofilDO>(m_crossSectionName);
                        dialog.InitDialogWithObject(crossSection, nativeModel.NativeObjectModel);
                    }

                    if (dialog.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
                        return;
                }

                ImportResults(nativeModel);
            }
        }

        private void ImportResults(IHe7NativeObjectModel nativeModel)
        {
            // NewOrReplace means edited profiles overwrite existing rows of the same element and
            // profiles created in the dialog are added.
            ImportFromHe7NativeOptions options = new ImportFromHe7NativeOptions { ImportMode = He7NativeImportExportMode.NewOrReplace };
            options.AddSpecialCrossSectionsSection();

            ImportFromHe7NativeObjectModel(nativeModel, options, Resources.SPECIAL_CROSS_SECTION_EDITOR);
        }

        /// <summary>
        /// Preselects sectionName in the dialog for this run only, e.g. RunForSection("P1") opens
        /// on profile P1 and a later Run() opens without preselection.
        /// </summary>
        public void RunForSection(string sectionName)
        {
            m_crossSectionName = sectionName;
            Run();
            // Resetting after Run keeps the name from leaking into the next call.
            m_crossSectionName = null;
        }
    }
}
