/*
 * Gathers the tables and feature classes of an ImportWorkspace into a dictionary keyed by table
 * name, wrapping each in an ImportedDataset, and records the names of the feature datasets they
 * came from. The three constructors pick the scope: the whole workspace, one feature dataset, or a
 * list of selected dataset names. A null list or an empty dataset name falls back to the whole
 * workspace. Every InitLayer path first runs PrepareMembers, which rejects a null workspace and
 * starts with empty collections. Names are keys, so a table name met twice throws
 * ArgumentException from Dictionary.Add.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.DataTransfer.Workspaces
{
    public class ImportedWorkspaceLayer
    { 
        public ImportedWorkspaceLayer(ImportWorkspace importWorkspace)
        {
            InitLayer(importWorkspace);
        }

        public ImportedWorkspaceLayer(ImportWorkspace importWorkspace, string datasetName)
        {            
            InitLayer(importWorkspace, datasetName);
        }

        public ImportedWorkspaceLayer(ImportWorkspace importWorkspace, IEnumerable<IDatasetName> selectedDatasets)
        {
            InitLayer(importWorkspace, selectedDatasets);
        }

        public ImportWorkspace Workspace { get; private set; }

        public HashSet<string> FeatureDatasetsNames { get; private set; }

        public IDictionary<string, ImportedDataset> ExternalFeatureClasses { get; private set; }

        /// <summary>
        /// Looks the name up with the dictionary's default case-sensitive comparison and returns
        /// null when it is absent rather than throwing.
        /// </summary>
        public ITable TryGetTable(string tableName)
        {
            ImportedDataset data;
            if (ExternalFeatureClasses.TryGetValue(tableName, out data))
            {
                return data.Data;
            }

            return null;
        }

        /// <summary>
        /// Tests DataType against the flags with a bitwise AND: passing two flags OR-ed together
        /// returns entries of either type, while passing 0 returns nothing. The query is lazy and
        /// reads the dictionary only when enumerated.
        /// </summary>
        public IEnumerable<string> GetDatasetNamesByType(ImportContentType type)
        {
            return ExternalFeatureClasses.Where(entity => (type & entity.Value.DataType) != 0).Select(entity => entity.Key);
        }

        #region Private methods

        private void InitLayer(ImportWorkspace importWorkspace, IEnumerable<IDatasetName> selectedDatasets)
        {
            //If all datasets selected then just use InitLayer(ImportWorkspace importWorkspace)

            if (selectedDatasets == null)
            {
                InitLayer(importWorkspace);
                return;
            }

            PrepareMembers(importWorkspace);

            foreach (IDatasetName datasetName in selectedDatasets)
            {
                try
                {
                    // A selected feature dataset contributes every table the workspace reports for
                    // it. Each table is cast to IFeatureClass, and a cast failure lands in the
                    // catch below, which skips the rest of that dataset's tables.
                    if (datasetName.Type == esriDatasetType.esriDTFeatureDataset)
                    {
                        IDictionary<string, ITable> datasets = Workspace.GetDatasetsTables(datasetName.Name);
                        if (datasets != null && datasets.Count > 0)
                        {
                            if (!FeatureDatasetsNames.Contains(datasetName.Name))
                            {
                                FeatureDatasetsNames.Add(datasetName.Name);
                            }

                            foreach (KeyValuePair<string, ITable> pair in datasets)
                            {
                                AddData(pair.Key, (IFeatureClass)pair.Value);
                            }
                        }
                    }
                    else if (datasetName.Type == esriDatasetType.esriDTFeatureClass)
                    {
                        // A feature class may sit inside a feature dataset; its parent name is
                        // recorded and used to fetch it, while an empty string means it sits at
                        // the top level.
                        var feautureDatasetName = ((IFeatureClassName)datasetName).FeatureDatasetName;
                        string featureDatasetNameString = feautureDatasetName != null ? feautureDatasetName.Name : string.Empty;
                        if (!string.IsNullOrEmpty(featureDatasetNameString) && !FeatureDatasetsNames.Contains(featureDatasetNameString))
                        {
                            FeatureDatasetsNames.Add(featureDatasetNameString);
                        }

                        AddData(datasetName.Name, (IFeatureClass)Workspace.GetTable(featureDatasetNameString, datasetName.Name));
                    }
                    else if (datasetName.Type == esriDatasetType.esriDTTable)
                    {
                        // Plain tables are fetched from the top level, with an empty dataset name.
                        AddData(datasetName.Name, Workspace.GetTable(string.Empty, datasetName.Name));
                    }
                }
                catch (Exception exc)
                {
                    // A failure on one selected entry is traced and the loop moves on to the next
                    // entry.
                    Trace.WriteLine(exc.ToString());
                }
            }
        }

        /// <summary>
        /// Creates the layers from the tables of the workspace.
        /// </summary>
        /// <param name="importWorkspace">ImportedWorkspace entity.</param>
        private void InitLayer(ImportWorkspace importWorkspace)
        {
            PrepareMembers(importWorkspace);

            // Geodatabase-style workspaces expose FeatureClasses keyed by feature dataset name,
            // where an empty key holds top-level tables; only non-empty keys are recorded as
            // dataset names.
            if (Workspace.Workspace.Type != esriWorkspaceType.esriFileSystemWorkspace)
            {
                foreach (KeyValuePair<string, IDictionary<string, ITable>> fcDatasets in importWorkspace.FeatureClasses)
                {
                    if (!string.IsNullOrEmpty(fcDatasets.Key))
                    {
                        FeatureDatasetsNames.Add(fcDatasets.Key);
                    }

                    foreach (KeyValuePair<string, ITable> pair in fcDatasets.Value)
                    {
                        // The value is typed ITable, so the ITable overload of AddData is chosen
                        // here, unlike the cast calls elsewhere that pick the IFeatureClass
                        // overload.
                        AddData(pair.Key, pair.Value);
                    }
                }
            }
            else
            {
                // Among file-system workspaces only shapefile folders contribute, and only
                // top-level entries that are feature classes; any other file-system workspace type
                // leaves the layer empty.
                if (Workspace.WorkspaceType == ImportWorkspaceType.Shapefile)
                {
                    IDictionary<string, ITable> topLevelTables;
                    if (importWorkspace.FeatureClasses.TryGetValue(string.Empty, out topLevelTables))
                    {
                        foreach (KeyValuePair<string, ITable> pair in topLevelTables)
                        {
                            if (pair.Value is IFeatureClass)
                            {
                                AddData(pair.Key, (IFeatureClass)pair.Value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads a single feature dataset. Unlike the selection path there is no try/catch, so any
        /// workspace failure reaches the constructor's caller.
        /// </summary>
        private void InitLayer(ImportWorkspace importWorkspace, string datasetName)
        {
            if (string.IsNullOrEmpty(datasetName))
            {
                InitLayer(importWorkspace);
                return;
            }

            PrepareMembers(importWorkspace);
            
            IDictionary<string, ITable> datasets = Workspace.GetDatasetsTables(datasetName);
            if (datasets != null && datasets.Count > 0)
            {
                if (!FeatureDatasetsNames.Contains(datasetName))
                {
                    FeatureDatasetsNames.Add(datasetName);
                }

                foreach (KeyValuePair<string, ITable> pair in datasets)
                {
                    AddData(pair.Key, pair.Value);
                }
            }
        }

        /// <summary>
        /// Helper-method to add a data layer (non-spatial object table).
        /// </summary>
        /// <param name="name">Name of non-spatial object table.</param>
        /// <param name="table">Non-spatial object table.</param>
        private void AddData(string name, ITable table)
        {
            // A null table is skipped silently, so a name the workspace could not resolve never
            // becomes a key.
            if (table == null)
            {
                return;
            }

            ExternalFeatureClasses.Add(name, new ImportedDataset(table));
        }

        /// <summary>
        /// Helper-method to add a feature class layer (spatial object table).
        /// </summary>
        /// <param name="name">Name of spatial object table.</param>
        /// <param name="featureClass">Spatial object table.</param>
        private void AddData(string name, IFeatureClass featureClass)
        {
            if (featureClass == null)
            {
                return;
            }

            ExternalFeatureClasses.Add(name, new ImportedDataset(featureClass));
        }

        /// <summary>
        /// Validation comes before any assignment, and every InitLayer path must call this before
        /// reading Workspace. It also replaces both collections, so each load starts from nothing.
        /// </summary>
        private void PrepareMembers(ImportWorkspace importWorkspace)
        {
            if (importWorkspace == null)
            {
                throw new ArgumentNullException("importWorkspace");
            }

            ExternalFeatureClasses = new Dictionary<string, ImportedDataset>();
            Workspace = importWorkspace;
            FeatureDatasetsNames = new HashSet<string>();
        }

        #endregion
    }

}
