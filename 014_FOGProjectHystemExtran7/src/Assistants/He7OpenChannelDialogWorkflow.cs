/*
 * Edits open channel cross sections in a modal form and imports them back on OK. Only the open
 * channel data is exported, and the model is disposed by the using block on every path, including
 * cancel. RunForSection can preselect a named OffenesSonderprofilDO for a single run.
 */
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Assistants.DialogWrapper;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using FOG.Project.HystemExtran7.Validation;
using FogHeInterfaces;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.HE_Editor.Core;
using Evdania.Gui.Forms;

namespace FOG.Project.HystemExtran7.Assistants
{
    internal class He7OpenChannelDialogWorkflow : He7NativeAssistant, IHe7CrossSectionWorkflow
    {
        /// <summary>
        /// Set only during RunForSection so that Run opens the form on that section.
        /// </summary>
        private string m_crossSectionName;

        public He7OpenChannelDialogWorkflow(IFogStructure structure)
            : base(structure)
        {
        }

        protected override void RunUnsafe()
        {
            // load the data into an Extran object model
            var exportOptions = new ExportToHe7NativeOptions(m_structure.Project);
            exportOptions.AddOpenChannels();
            using (var nativeModel = ExportToHe7NativeObjectModel(exportOptions, new ExportToHe7SpecialOptions(false, false)))
            {
                // initialize the objects for the table windows
                InitializeEditorManager(nativeModel.NativeObjectModel);

                // create the window
                using (var form = new FrmGerinneForFog
                    {
                        ExtranSystem = nativeModel.NativeObjectModel,
                        Icon = AssistentIcon
                    }
                )
                {
                    // preset the cross section if wanted
                    if (!string.IsNullOrEmpty(m_crossSectionName))
                    {
                        var dataObject = nativeModel.NativeObjectModel.GetByName<OffenesSonderprofilDO>(m_crossSectionName);
                        form.InitDialogWithObject(dataObject, nativeModel.NativeObjectModel, null);
                    }

                    // show the window
                    if (form.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
                    {
                        return;
                    }
                }

                // Runs after the form is disposed but while the model is still alive, because the
                // model's using block is still open.
                ImportResults(nativeModel);
            }
        }

        private void ImportResults(IHe7NativeObjectModel nativeModel)
        {
            var importOptions = new ImportFromHe7NativeOptions
            {
                ImportMode = He7NativeImportExportMode.NewOrReplace
            };
            // Only open channel sections are imported, and existing entries are replaced or new
            // ones added.
            importOptions.AddOpenChannelSectionsSection();
            ImportFromHe7NativeObjectModel(nativeModel, importOptions, FOG.Project.HystemExtran7.Properties.Resources.OPEN_CHANNEL_EDITOR);
        }

        /// <summary>
        /// Run blocks on the modal form, so the name is cleared only after the whole edit and
        /// import are done.
        /// </summary>
        public void RunForSection(string sectionName)
        {
            m_crossSectionName = sectionName;
            Run();
            m_crossSectionName = null;
        }
    }
}
