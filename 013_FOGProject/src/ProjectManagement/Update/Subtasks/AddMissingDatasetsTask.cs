/*
 * Adds to the project database every dataset that the project's template has and the database
 * lacks, and records what was added in NewDatasetNames. DoPerform opens the template workspace and
 * takes one snapshot of the database's dataset names and types. It then walks the template
 * datasets, and for each one missing by name and type it does one of three things. If the name is
 * free, it copies the dataset. If the template expects a feature class where a table of that name
 * sits, it converts the table. Otherwise it logs a warning. Copy and conversion failures become
 * Critical log entries instead of exceptions, so the walk goes on unless the log itself throws, as
 * ThrowOnExceptionEventLog does.
 */
namespace FOG.Project.ProjectManagement.Update.Subtasks
{
    #region Using Directives

    using System;
    using System.Collections.Generic;

    using ESRI.ArcGIS.Geodatabase;
    using FOG.Common;
    using FOG.Project.ExportImport.Core.Copying;
    using FOG.Project.ExportImport.Core.Export;
    using FOG.Project.ProjectManagement.Update.Subtasks.AuxiliaryTools;
    using FOG.Project.Structure;

    #endregion

    public class AddMissingDatasetsTask : ProjectUpdateSubTask
    {
        #region Nested Types

        public class DatasetName
        {
            #region Properties
            public String Name { get; set; }

            public esriDatasetType Type { get; set; }

            #endregion Properties
        }

        #endregion Nested Types

        #region Properties

        public IFogProjectTemplateDataset TemplateDataset { get; set; }

        public IFogUpdateToolsFactory ToolFactory { get; set; }

        public IList<DatasetName> NewDatasetNames { get; set; }
        
        #endregion Properties

        #region Overrides of ProjectUpdateSubTask
        
        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            // The list is replaced on every run, so it only ever describes the most recent
            // DoPerform.
            NewDatasetNames = new List<DatasetName>();

            // A factory created here is kept in the property and reused on later runs.
            if (ToolFactory == null)
            {
                ToolFactory = new FogUpdateGeoprocessingToolsFactory();
            }

            var database = (IWorkspace2)workspaceName.Workspace;
            var templateWorkspace = TemplateDataset.OpenTemplateWorkspace(workspaceName.GetTemplateName());
            
            if (templateWorkspace == null)
            {
                throw new Exception("Can't find template dataset");
            }

            // This snapshot is taken once, before any copying. Datasets added during the loop are
            // therefore not in it, and it is looked up by name only, whatever the type.
            var databaseDatasetNamesAndTypes = CollectExistingDatasetNamesAndTypes(workspaceName.Workspace);

            using (var templateDatasetEnumerator = new SafeDatasetIterator())
            {
                templateDatasetEnumerator.Initalize(templateWorkspace, esriDatasetType.esriDTAny);

                foreach (var datasetTemplate in templateDatasetEnumerator)
                {
                    // NameExists is queried with the template's type. A dataset of the same name
                    // but another type still counts as missing here, and the branches below then
                    // tell the two situations apart.
                    if (!database.NameExists[datasetTemplate.Type, datasetTemplate.Name])
                    {
                        if (!databaseDatasetNamesAndTypes.ContainsKey(datasetTemplate.Name))
                        {
                            // CopyDatasetToWorkspace logs and swallows its own failures. The name
                            // is therefore added to NewDatasetNames even when the copy did not
                            // succeed.
                            CopyDatasetToWorkspace(datasetTemplate, workspaceName.Workspace);
                            NewDatasetNames.Add(new DatasetName { Name = datasetTemplate.Name, Type = datasetTemplate.Type });
                        }
                        // It was expected that dataset type was changed so we create it with new type

                        else if (datasetTemplate.Type == esriDatasetType.esriDTFeatureClass 
                                 && database.NameExists[esriDatasetType.esriDTTable, datasetTemplate.Name])
                        {
                            // As with copying, a failed conversion is logged as Critical inside
                            // ConvertTableToFeatureClass. The name is still recorded, and the Info
                            // entry is still written.
                            ConvertTableToFeatureClass(datasetTemplate, workspaceName.Workspace);
                            NewDatasetNames.Add(new DatasetName { Name = datasetTemplate.Name, Type = datasetTemplate.Type });
                            Log.AddEntry(TaskName, String.Format(FOG.Common.Properties.Resources.TABLE_WAS_REPLACED_WITH_FEATURE_CLASS, datasetTemplate.Name), EventType.Info);
                        }
                        else
                        {
                            // The name is taken by a dataset of another kind that is not handled
                            // here. For example, a template feature class Roads meeting a raster
                            // Roads in the database lands here, and the existing type from the
                            // snapshot is put into the warning.
                            Log.AddEntry(TaskName, String.Format(FOG.Common.Properties.Resources.REPLACE_ERROR_ANOTHER_DATASET_IS_TAKING_PLACE_TEMPLATE, datasetTemplate.Name, databaseDatasetNamesAndTypes[datasetTemplate.Name]), EventType.Warning);    
                        }
                    }
                }

                // This runs after the walk and inside the using block, while the iterator is still
                // undisposed.
                LogUnopenedDatasets(templateDatasetEnumerator);
            }
        }

        /// <summary>
        /// The converter is given the template dataset's name, so the resulting feature class keeps
        /// that name.
        /// </summary>
        private void ConvertTableToFeatureClass(IDataset dataset, IWorkspace workspace)
        {
            try
            {
                var tableToFeatureClassConverter = ToolFactory.CreateTableToFeatureClassConverter();
                tableToFeatureClassConverter.ConvertTableToFeatureClass(dataset.Name, workspace, dataset);
            }
            catch (Exception ex)
            {
                Log.AddEntry(TaskName, ex.Message, EventType.Critical);
            }
        }

        /// <summary>
        /// Any failure while creating the copier or copying is recorded as a Critical entry under
        /// this task's name, and is not rethrown here.
        /// </summary>
        private void CopyDatasetToWorkspace(IDataset dataset, IWorkspace workspace)
        {
            try
            {
                var datasetCopier = ToolFactory.CreateDatasetCopier();

                datasetCopier.CopyPasteGeodatabaseData(dataset, workspace);
            }
            catch (Exception ex)
            {
                Log.AddEntry(TaskName, ex.Message, EventType.Critical);
            }
        }
        #endregion

        #region Overrides of ProjectUpdateSubTask

        /// <summary>
        /// This resource string is the task key in log entries, so SimpleEventLog groups this
        /// task's lines under it.
        /// </summary>
        public override string TaskName
        {
            get
            {
                return FOG.Common.Properties.Resources.ADD_MISSING_DATASETS_TASK_NAME;
            }
        }
        #endregion Overrides of ProjectUpdateSubTask

        #region Utility Methods
        
        /// <summary>
        /// Next returns null once the enumeration is exhausted, which ends the loop.
        /// </summary>
        private static IDictionary<String, esriDatasetType> CollectExistingDatasetNamesAndTypes(IWorkspace workspace)
        {
            var databaseDatasetIterator = workspace.get_DatasetNames(esriDatasetType.esriDTAny);
            var namesAndTypes = new Dictionary<String, esriDatasetType>();
            IDatasetName datasetName;

            while ((datasetName = databaseDatasetIterator.Next()) != null)
            {
                // Dictionary.Add throws ArgumentException if the workspace reports the same name
                // twice. This can happen with two datasets of different types sharing a name.
                namesAndTypes.Add(datasetName.Name, datasetName.Type);
            }

            return namesAndTypes;
        }
        #endregion
    }
}
