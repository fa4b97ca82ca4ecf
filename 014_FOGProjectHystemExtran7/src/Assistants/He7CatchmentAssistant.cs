/*
 * Lets the user edit catchment data in the HE7 subgraph assistant and writes confirmed changes
 * back to the project tables. RunUnsafe exports the catchment-related sections into a native
 * object model. It then adds group, metagroup and measurement data records read straight from the
 * structure's tables, and hands that model to the dialog. Only when the dialog returns OK does
 * ImportResults read the model back. The model is disposed by the using block whether the user
 * confirms or cancels.
 */
using System;
using System.Windows.Forms;

using Evdania.Business.Framework;

using Evdania.Extran.Data.DataObjects;

using Evdania.HE_Editor.Core.Assistenten;

using FOG.Interfaces;

using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Assistants
{
    /// <summary>
    /// Startet den HE7 Native Editor, um im ASCII-File vom den Einzugsgebieten
    /// Änderungen vorzunehmen.
    /// </summary>
    internal class He7CatchmentAssistant : He7NativeAssistant
    {
        public He7CatchmentAssistant(IFogStructure structure)
            : base (structure)
        { }

        protected override void RunUnsafe()
        {
            // Each Add call selects one section to include in the export; sections not added here
            // are absent from the model the dialog sees.
            ExportToHe7NativeOptions options = new ExportToHe7NativeOptions(m_structure.Project);
            options.AddNetworkElementsSection();
            options.AddBuildingAreaSection();
            options.AddRoadAreaSection();
            options.AddGreenSection();
            options.AddWaterAreaSection();
            options.AddVirtualAreaSection();
            options.AddCatchmentSection();
            options.AddDryWeatherFlowSection();
            options.AddPointSourceSection();
            options.AddRunoffParameterSection();
            options.AddBauwerkSection();

            using (IHe7NativeObjectModel nativeModel =
                ExportToHe7NativeObjectModel(options, new ExportToHe7SpecialOptions(false, false)))
            {

                // Groups and metagroups are copied by name only, so the dialog can reference them
                // without carrying their other attributes.
                AddElementsToModelOnlyWithNameAttribute<GruppeDO>(nativeModel.NativeObjectModel, "Groups");
                AddElementsToModelOnlyWithNameAttribute<MetagruppeDO>(nativeModel.NativeObjectModel, "MetaGroups");
                AddMeasurementDataToModelWithoutDataContent(nativeModel.NativeObjectModel);

                // The editor manager is initialised on the same model object before the dialog is
                // built on it.
                InitializeEditorManager(nativeModel.NativeObjectModel);
                // The dialog takes an ExtranSystem, so the model is cast; this cast throws if the
                // exported model is of another type.
                using (FrmSubGraphAssistent assistent = new FrmSubGraphAssistent((ExtranSystem)nativeModel.NativeObjectModel) { RunFromFog = true })
                {
                    // HE 7-Tool-Icon setzen:
                    if (AssistentIcon != null)
                        assistent.Icon = AssistentIcon;

                    // Editor starten

                    if (assistent.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
                          return;
                    
                }

                // Reached only after OK; on cancel the early return skips the import and the
                // tables stay unchanged.
                ImportResults(nativeModel);
            }
        }

        /// <summary>
        /// Übernimmt die Daten des ewig.neu-Arrays (Variable EvdaniaSystem) in die Tabellen.
        /// </summary>
        private void ImportResults(IHe7NativeObjectModel nativeModel)
        {
            // The import runs in two passes with fresh options each time: groups are imported as
            // new elements, then Bauwerk data updates existing rows.
            ImportFromHe7NativeOptions catchmentOptions = new ImportFromHe7NativeOptions { ImportMode = He7NativeImportExportMode.NewElements };
            catchmentOptions.AddGroupSection();

            ImportFromHe7NativeObjectModel(nativeModel, catchmentOptions, Resources.CATCHMENT_ASSISTANT);


            catchmentOptions = new ImportFromHe7NativeOptions { ImportMode = He7NativeImportExportMode.Update };
            catchmentOptions.AddBauwerkSection();

            ImportFromHe7NativeObjectModel(nativeModel, catchmentOptions, Resources.CATCHMENT_ASSISTANT);
        }

        /// <summary>
        /// For every row of the named structure element, creates one entity of type T in the model
        /// and sets only its Name, taken from the element's ID field; no other column is copied.
        /// </summary>
        private void AddElementsToModelOnlyWithNameAttribute<T>(EvdaniaSystem evdaniaSystem, string elementName)
           where T : BusinessEntity
        {
            var inputElem = m_structure[elementName];

            string idFieldName = inputElem.Fields.IDFieldName;

            // The null filter means every row is visited; each value is read inside its own
            // iteration and no row is kept afterwards.
            using (var cursor = FOG.Common.FOGCursor.MakeSearchCursor(inputElem, null, recycling: true))
            {
                foreach (var row in cursor.Rows)
                {
                    var entity = evdaniaSystem.CreateEntity<T>();
                    entity.Name = inputElem.GetRowValue<string>(row, idFieldName);
                }
            }
        }

        /// <summary>
        /// Creates one MessdatenDO per MeasurementData row with its name, type, element and control
        /// flag, but no time series content.
        /// </summary>
        private void AddMeasurementDataToModelWithoutDataContent(EvdaniaSystem evdaniaSystem)
        {
            var inputElem = m_structure["MeasurementData"];

            using (var cursor = FOG.Common.FOGCursor.MakeSearchCursor(inputElem, null, recycling: true))
            {
                foreach (var row in cursor.Rows)
                {
                    var mdDo = evdaniaSystem.CreateEntity<MessdatenDO>();

                    mdDo.Name = inputElem.GetRowValue<string>(row, "Name");
                    // A null Type becomes 0 via GetValueOrDefault before the cast to EZeitreihe,
                    // so a row without a type still yields an entity.
                    mdDo.Typ = (Evdania.Extran.Data.DataObjects.EZeitreihe)inputElem.GetNullableRowValue<Int16>(row, "Type").GetValueOrDefault();
                    mdDo.Element = inputElem.GetRowValue<string>(row, "Element");
                    mdDo.MessdatenSteuernElement = inputElem.GetRowValueOrDefault<bool>(row, "MeasurementDataControlElement");
                }
            }
        }
    }
}
