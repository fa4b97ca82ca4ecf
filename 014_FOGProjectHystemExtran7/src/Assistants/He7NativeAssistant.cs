/*
 * Provides the base class for the assistants and workflows. Each one exports project data into a
 * native object model, edits it in a form and imports the results back. The constructor stores the
 * structure, creates the application context, sets the icon and copies two pipe-loss defaults into
 * static settings. Run wraps the subclass's RunUnsafe and turns failures into messages. The
 * protected helpers are typically called in this order: export with a progress dialog, attach the
 * model to the shared editor manager, show the form, then on OK import inside a workspace edit
 * operation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using FOG.Project.HystemExtran7.Validation;
using FogHeInterfaces;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Extran = Evdania.HE_Editor.Core.EditorManager;

namespace FOG.Project.HystemExtran7.Assistants
{
    internal abstract class He7NativeAssistant : IHe7NativeAssistant
    {
        protected readonly IFogStructure m_structure;
        protected readonly ApplicationContext m_appContext;

        public Icon AssistentIcon { get; }

        protected He7NativeAssistant(IFogStructure structure)
        {
            m_structure = structure;
            m_appContext = new ApplicationContext(m_structure.Application);

            var editorManager = Extran.Manager;
            var catalog = editorManager.Katalog;

            AssistentIcon = Common.Properties.Resources.FOG;

            // These are static values, so creating any assistant overwrites them with the current
            // project's pipe-loss settings.
            HelperClassGeneral.DefaultAnzahlHausAnschluesse =
                ((IHe7SettingsManager)structure.Project.SettingsManager).PipeLossSettings.SewerConnectionsPer100;
            HelperClassGeneral.DefaultAnzahlStrassenAnschluesse =
                ((IHe7SettingsManager)structure.Project.SettingsManager).PipeLossSettings.StreetInletsPer100;
        }

        /// <summary>
        /// User cancellation is shown as information, FogValidationException as a warning with its
        /// own message, and any other exception as an unknown error. Nothing is rethrown to the
        /// caller.
        /// </summary>
        public void Run()
        {
            try
            {
                RunUnsafe();
            }
            catch (OperationAbortedException)
            {
                m_appContext.ShowInfoMessage(Common.Properties.Resources.USER_CANCELED);
            }
            catch (Common.Controls.FogValidationException ex)
            {
                m_appContext.ShowWarningMessage(ex.Message);
            }
            catch (Exception ex)
            {
                m_appContext.ShowUnknownErrorMessage(ex);
            }
        }

        protected abstract void RunUnsafe();

        /// <summary>
        /// The progress dialog is disposed when the method returns. The returned model belongs to
        /// the caller, and the subclasses shown dispose it.
        /// </summary>
        protected IHe7NativeObjectModel ExportToHe7NativeObjectModel(ExportToHe7NativeOptions options,
                                                                     IHe7SpecialExportOptions specialExportOptions)
        {
            using (var progressBar = new ArcMapProgressDialogProgressBar(m_appContext.Application.hWnd))
            {
                var exportManager = new ExportToHe7NativeManager(m_structure.Project)
                {
                    ProgressDialog = progressBar
                };
                exportManager.MakeHeNativeObjectModel(null, options, specialExportOptions);
                return exportManager.ObjectModel;
            }
        }

        /// <summary>
        /// All changes go through one workspace edit operation. It is stopped with editDescription
        /// only when the import finishes. On cancellation or any exception it is aborted and a
        /// message is shown, and the caller is not told which path was taken.
        /// </summary>
        protected void ImportFromHe7NativeObjectModel(IHe7NativeObjectModel nativeModel,
                                                      ImportFromHe7NativeOptions options,
                                                      string editDescription)
        {
            var editOperation = FogWorkspaceEditingOperation.Create(m_structure.Workspace);
            editOperation.StartEditing();
            try
            {
                using (var progressBar = new ArcMapProgressDialogProgressBar(m_appContext.Application.hWnd))
                {
                    var importManager = new ImportFromHe7NativeManager(m_structure.Project)
                    {
                        ProgressDialog = progressBar
                    };
                    importManager.ImportFromHeNativeModel(nativeModel, options);
                }
            }
            catch (OperationAbortedException)
            {
                m_appContext.ShowInfoMessage(Common.Properties.Resources.USER_CANCELED);
                editOperation.AbortEditing();
                return;
            }
            catch (Exception ex)
            {
                m_appContext.ShowUnknownErrorMessage(ex);
                editOperation.AbortEditing();
                return;
            }
            // Only reached when the import completed without an abort.
            editOperation.StopEditing(editDescription);
        }

        /// <summary>
        /// The editor manager is shared, so each call replaces the object model that the table
        /// windows work on.
        /// </summary>
        protected void InitializeEditorManager(EvdaniaSystem evdaniaSystem)
        {
            Extran.Manager.ExtranSystem = evdaniaSystem;
            Extran.Manager.InitializeExtranSystem();
            Extran.Manager.Icon = AssistentIcon;
        }

        /// <summary>
        /// Adds one entity of type T to the model for each distinct ID value in the element's rows.
        /// The HashSet collapses repeats, so three rows with IDs A, A and B create two entities.
        /// </summary>
        protected void AddDummies<T>(IHe7NativeObjectModel nativeModel, string elementName)
            where T : EvdaniaObjektDO
        {
            var element = m_structure[elementName];
            var names = new HashSet<string>();
            using (var cursor = FOGCursor.MakeSearchCursor(element))
                foreach (var row in cursor.Rows)
                {
                    var name = element.GetRowValue<string>(row, element.Fields.IDFieldName);
                    names.Add(name);
                }

            foreach (var t in names)
            {
                nativeModel.NativeObjectModel.CreateEntity<T>().Name = t;
            }
        }
    }
}
