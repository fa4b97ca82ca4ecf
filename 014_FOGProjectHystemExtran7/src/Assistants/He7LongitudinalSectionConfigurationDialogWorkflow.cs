/*
 * Opens the longitudinal section configuration editor on a native object model that holds the
 * project's longitudinal section configuration section, then imports that section back with mode
 * NewOrReplace. The import follows the dialog every time, since no dialog result is read.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core;

namespace FOG.Project.HystemExtran7.Assistants
{
    internal class He7LongitudinalSectionConfigurationDialogWorkflow : He7NativeAssistant
    {
        public He7LongitudinalSectionConfigurationDialogWorkflow(IFogStructure structure)
            : base(structure)
        {
        }

        protected override void RunUnsafe()
        {
            var exportOptions = new ExportToHe7NativeOptions(m_structure.Project);
            exportOptions.AddLongitudinalSectionConfigurationSection();
            using (IHe7NativeObjectModel nativeModel = ExportToHe7NativeObjectModel(exportOptions, new ExportToHe7SpecialOptions(false, false)))
            {
                // An empty model gets one entity named "Configuration" before the editor manager
                // is initialized, so that entity is also part of what gets imported back.
                if (nativeModel.GetList<EvdaniaLaengsschnittKonfigurationDO>().Count == 0)
                {
                    // Creat Die Configuration , damit die Editormanager dialog sie anzeigen kann.
                    nativeModel.NativeObjectModel.CreateEntity<EvdaniaLaengsschnittKonfigurationDO>().Name =
                        "Configuration";
                }

                InitializeEditorManager(nativeModel.NativeObjectModel);
                // The dialog is chosen by its type name string and shown through the editor
                // manager that was initialized on this model just above.
                EditorManager.Manager.ShowDialog("Evdania.HE_Editor.Core.FrmEvdaniaLaengsschnittConfiguration");
                ImportResults(nativeModel);
            }
        }

        private void ImportResults(IHe7NativeObjectModel nativeModel)
        {
            var importOptions = new ImportFromHe7NativeOptions
                {ImportMode = He7NativeImportExportMode.NewOrReplace};
            importOptions.AddLongitudinalSectionConfigurationSection();
            ImportFromHe7NativeObjectModel(nativeModel, importOptions, Properties.Resources.LONGITUDINAL_SECTION_CONFIG);
        }
    }
}
