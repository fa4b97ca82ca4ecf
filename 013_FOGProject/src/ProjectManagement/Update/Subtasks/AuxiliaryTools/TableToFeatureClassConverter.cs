/*
 * Replaces an existing table in a workspace with a feature class of the same name while keeping
 * the table's rows. The table is renamed to a temporary name, and the source dataset is copied in
 * through the factory's copier. The new feature class is then opened under the original name.
 * Inside an edit session started without an editor, it is emptied and refilled from the temporary
 * table, with fields matched by name. The temporary table is deleted last. The copied source
 * dataset must carry the same name as tableName, or opening the feature class by that name fails.
 */
using System;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.ProjectManagement.Update.Subtasks.AuxiliaryTools
{
    class TableToFeatureClassConverter : IFogTableToFeatureClassConverter
    {
        /// <summary>
        /// Supplies the dataset copier, so this converter copies the same way as the factory that
        /// created it.
        /// </summary>
        private readonly IFogUpdateToolsFactory m_toolFactory;

        public TableToFeatureClassConverter(IFogUpdateToolsFactory toolFactory)
        {
            if (toolFactory == null)
            {
                throw new ArgumentNullException("toolFactory");
            }
            m_toolFactory = toolFactory;
        }

        public void ConvertTableToFeatureClass(string tableName, IWorkspace targetWorkspace, IDataset sourceDataset)
        {
            ValidateInput(sourceDataset, targetWorkspace);
            ITable temporaryTable = RenameTableToTemporary(tableName, targetWorkspace);

            m_toolFactory.CreateDatasetCopier().CopyPasteGeodatabaseData(sourceDataset, targetWorkspace);
            IFeatureClass featureClassWithSameName = ((IFeatureWorkspace)targetWorkspace).OpenFeatureClass(tableName);
            CopyTableDataToFeatureClass(featureClassWithSameName, temporaryTable);
            Common.GdbUtils.DeleteTable(temporaryTable);
        }

        private static void ValidateInput(IDataset sourceDataset,
                                          IWorkspace targetWorkspace)
        {
            if (sourceDataset.Workspace.Type == esriWorkspaceType.esriFileSystemWorkspace ||
                targetWorkspace.Type == esriWorkspaceType.esriFileSystemWorkspace)
            {
                throw new Exception(Common.Properties.Resources.IN_OR_OUT_DATASET_TYPE_IS_WRONG);
            }
        }

        private static ITable RenameTableToTemporary(string tableName, IWorkspace targetWorkspace)
        {
            ITable table = ((IFeatureWorkspace)targetWorkspace).OpenTable(tableName);
            if (table == null)
            {
                throw new Exception("Table " + tableName + " does not exist at project workspace");
            }
            // The suffix is the last 22 of the 32 hex digits of a dash-free GUID. For a table
            // named Parcels, the temporary name is Parcels followed by those 22 digits.
            string temporaryTableName = tableName + Guid.NewGuid().ToString("N").Substring(10);
            ((IDataset)table).Rename(temporaryTableName);
            // The renamed table is released and reopened under its new name, so the later steps
            // use a reference to the table as renamed.
            Common.CommonUtils.ReleaseComObject(table);
            return ((IFeatureWorkspace)targetWorkspace).OpenTable(temporaryTableName);
        }

        private void CopyTableDataToFeatureClass(IFeatureClass featureClass, ITable table)
        {
            Common.FogWorkspaceEditingOperation editingOperation = Common.FogWorkspaceEditingOperation.CreateWithoutEditor(((IDataset)featureClass).Workspace);
            try
            {
                editingOperation.StartEditing();
                // Clearing first discards any rows that arrived with the copied source dataset,
                // leaving only the rows of the former table.
                Common.GdbUtils.ClearFeatureClass(featureClass);
                DoCopyTableDataToFeatureClass(featureClass, table);
                editingOperation.StopEditing(string.Empty);
            }
            catch (Exception)
            {
                editingOperation.AbortEditing();
                throw;
            }
        }

        private void DoCopyTableDataToFeatureClass(IFeatureClass featureClass, ITable table)
        {
            Common.Utilities.RowValueCopier valueCopier = new Common.Utilities.RowValueCopier();
            // Fields are matched by name between the temporary table and the feature class before
            // any row is read, and each new buffer is filled through that mapping.
            valueCopier.InitializeMappingByName(table, (ITable)featureClass);
            using (Common.FOGCursor insertCursor = Common.FOGCursor.MakeInsertCursor(featureClass))
            {
                using (Common.FOGCursor sourceCursor = Common.FOGCursor.MakeSearchCursor(table, Common.GdbUtils.CreateQueryFilter(), true))
                {
                    foreach (IRow sourceRow in sourceCursor.Rows)
                    {
                        IRowBuffer targetRowBuffer = valueCopier.CopyValuesToNewBuffer(sourceRow);
                        insertCursor.InsertRow(targetRowBuffer);
                    }
                }
            }
        }
    }
}
