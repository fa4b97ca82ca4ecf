/*
 * Opens the design rain assistant so the user can define rain series from KOSTRA data and stores
 * the new series in the project. Only the KOSTRA section is exported; rain series are added to the
 * model with AddDummies before the editor is initialised. After OK, rain series and KOSTRA data
 * are imported as new elements. Cancel returns early without importing, and the using block still
 * disposes the model.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

using PelraRo.Assistent;

using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Assistants
{
    /// <summary>
    /// <para>
    /// Ruft den Editiermodus "Bemessungsregen" auf, so dass Werte für Bemessungsregen
    /// </para>
    /// <para>
    /// angegeben werden könnnen.
    /// </para>
    /// </summary>
    internal class He7DesignRainAssistant : He7NativeAssistant
    {
        public He7DesignRainAssistant(IFogStructure structure)
            : base(structure)
        { }

        protected override void RunUnsafe()
        {
            ExportToHe7NativeOptions options = new ExportToHe7NativeOptions(m_structure.Project);
            options.AddKostraDataSection();

            using (IHe7NativeObjectModel nativeModel =
                ExportToHe7NativeObjectModel(options, new ExportToHe7SpecialOptions(false, false)))
            {

                // Rain series from the Rainseries element are placed in the model before the
                // editor manager and the assistant are initialised on it.
                AddDummies<RegenreiheDO>(nativeModel, "Rainseries");

                InitializeEditorManager(nativeModel.NativeObjectModel);
                // The assistant is not allowed to delete rain series that are already present,
                // since deletions could not be carried back by the import below.
                using (FrmMainAssistent assistent = new FrmMainAssistent(nativeModel.NativeObjectModel) { IsAllowedToDeleteExistingRainSeries = false })
                {
                    // HE 7-Tool-Icon setzen:
                    if (AssistentIcon != null)
                        assistent.Icon = AssistentIcon;

                    // Editor starten

                    if (assistent.ShowDialog(m_appContext.ApplicationWnd) != System.Windows.Forms.DialogResult.OK)
                        return;
                }

                // Reached only when the assistant closes with OK.
                ImportResults(nativeModel);
            }
        }

        /// <summary>
        /// Übernimmt die Daten des ewig.neu-Arrays (Variable EvdaniaSystem) in die Tabellen.
        /// </summary>
        private void ImportResults(IHe7NativeObjectModel nativeModel)
        {
            // Both rain series and KOSTRA data are read back in NewElements mode under the design
            // rainfall operation name.
            ImportFromHe7NativeOptions options = new ImportFromHe7NativeOptions { ImportMode = He7NativeImportExportMode.NewElements };
            options.AddRainSerieSection();
            options.AddKostraDataSection();

            ImportFromHe7NativeObjectModel(nativeModel, options, Resources.DESIGN_RAINFALL_ASSISTANT);
        }
    }
}
