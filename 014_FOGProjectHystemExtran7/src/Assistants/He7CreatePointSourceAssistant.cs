/*
 * Opens the HE point source assistant so the user can add new point sources against the exported
 * sewer network. Network, group, settlement type and dry weather sections are exported and
 * validated before the dialog opens. After OK, only point sources are imported as new elements,
 * and then the ArcMap document is refreshed. On cancel the method returns early, so neither the
 * import nor the map refresh runs.
 */
using System.Windows.Forms;

using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;

using Evdania.HE_Editor.Core.Assistenten;

namespace FOG.Project.HystemExtran7.Assistants
{
    /// <summary>
    /// Startet den HE-Einleiter-Assistenten, um neue Einleiter anzulegen.
    /// </summary>
    internal class He7CreatePointSourceAssistant : He7NativeAssistant
    {
        public He7CreatePointSourceAssistant(IFogStructure structure)
            : base (structure)
        { }

        protected override void RunUnsafe()
        {
            ExportToHe7NativeOptions options = new ExportToHe7NativeOptions(m_structure.Project);
            options.AddManholeSection();
            options.AddBasinSection();
            options.AddSoakawaySection();
            options.AddOutletSection();
            options.AddPipeSection();
            options.AddQControllersSection();
            options.AddHControllersSection();
            options.AddGroupSection();
            options.AddPointSourceSection();
            options.AddSettlementTypes();
            options.AddDryWeatherFlowSection();

            using (IHe7NativeObjectModel nativeModel =
                ExportToHe7NativeObjectModel(options, new ExportToHe7SpecialOptions(false, false, true, null)))
            {
                // The model is validated before the editor manager and the dialog work on it.
                nativeModel.Validate();

                InitializeEditorManager(nativeModel.NativeObjectModel);
                using (var eAssistent = new FrmEinleiterAssistent(nativeModel.NativeObjectModel))
                {
                    if (AssistentIcon != null)
                        eAssistent.Icon = AssistentIcon;

                    // An early return here leaves the using block, so the model is disposed and
                    // the map refresh below is skipped as well.
                    if (eAssistent.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
                        return;
                }

                ImportResults(nativeModel);
            }

            // Karte updaten:
            var mxDoc = (ESRI.ArcGIS.ArcMapUI.IMxDocument)m_structure.Application.Document;
            mxDoc.UpdateContents();
            // UpdateContents refreshes the table of contents and Refresh redraws the active view,
            // so the new point sources show up.
            mxDoc.ActivatedView.Refresh();
        }

        private void ImportResults(IHe7NativeObjectModel nativeModel)
        {
            // Only the point source section is read back; manholes, pipes and the other exported
            // sections serve as context for the assistant and are not imported.
            ImportFromHe7NativeOptions options = new ImportFromHe7NativeOptions { ImportMode = He7NativeImportExportMode.NewElements };
            options.AddPointSourceSection();

            ImportFromHe7NativeObjectModel(nativeModel, options, Properties.Resources.CREATE_POINT_SOURCES_ASSISTANT_OPERATION);
        }
    }
}
