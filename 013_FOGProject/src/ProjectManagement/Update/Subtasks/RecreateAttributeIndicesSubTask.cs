/*
 * Rebuilds the attribute indexes of every dataset in the workspace that can be used as a table.
 * For each such dataset, under an exclusive schema lock, it takes copies of the index definitions.
 * It then deletes those indexes and adds the copies back. Single-field indexes on the object ID
 * field or the shape field are left alone throughout. The copy must come before the delete,
 * because the copies are all that keep the names, sort order, uniqueness and fields.
 * DatasetSchemaLock turns the lock back to shared when the using block ends.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Properties;

namespace FOG.Project.ProjectManagement.Update.Subtasks
{
    public class RecreateAttributeIndicesTask : ProjectUpdateSubTask
    {
        public RecreateAttributeIndicesTask()
        {
            IsIncluded = true;
        }
     
        public override string TaskName
        {
            get { return Resources.UPDATE_ATTRIBUTE_INDICES_TASK_NAME; }
        }

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            using (var datasetIterator = new SafeDatasetIterator())
            {
                datasetIterator.Initalize(workspaceName.Workspace, esriDatasetType.esriDTAny);
                foreach (IDataset dataset in datasetIterator)
                {
                    // Datasets that do not implement ITable are skipped without a log entry.
                    var table = dataset as ITable;
                    if (table != null)
                    {
                        // The exclusive lock covers copy, delete and re-add as one step. Disposal
                        // drops it back to shared even when one of those steps throws.
                        using (new DatasetSchemaLock(dataset))
                        {
                            var backupIndices = CopyHandlableIndices(table);
                            DeleteHandlableIndices(table);
                            InsertCopiedIndices(table, backupIndices);
                        }
                    }
                }
                // Runs after the loop, once the iterator has tried every dataset.
                LogUnopenedDatasets(datasetIterator);
            }
        }

        private static void InsertCopiedIndices(ITable table, IEnumerable<IIndex> indexCopies)
        {
            foreach (IIndex index in indexCopies)
            {
                table.AddIndex(index);
            }
        }

        private static void DeleteHandlableIndices(ITable table)
        {
            var indices = table.Indexes;
            int indexCount = indices.IndexCount;
            // The indexes to drop are collected first and deleted afterwards. Deleting while
            // walking the collection by position would shift the positions of the indexes not yet
            // visited.
            var filteredIndices = new List<IIndex>(indexCount);
            for (int i = 0; i < indexCount; i++)
            {
                IIndex index = indices.get_Index(i);
                if (CanHandleIndex(index, table))
                {
                    filteredIndices.Add(index);
                }
            }
            foreach (IIndex filteredIndex in filteredIndices)
            {
                GdbUtils.DeleteIndex(table, filteredIndex);
            }
        }

        private static IList<IIndex> CopyHandlableIndices(ITable table)
        {
            var indices = table.Indexes;
            int indexCount = indices.IndexCount;
            var filteredIndices = new List<IIndex>(indexCount);
            for(int i = 0;i<indexCount;i++)
            {
                IIndex index = indices.get_Index(i);
                if(CanHandleIndex(index, table))
                {
                    // The new definition takes the name, sort order, uniqueness and field
                    // collection from the existing index. It is what InsertCopiedIndices later
                    // adds to the table.
                    var backupIndex = new IndexClass();
                    backupIndex.Name = index.Name;
                    backupIndex.IsAscending = index.IsAscending;
                    backupIndex.IsUnique = index.IsUnique;
                    backupIndex.Fields = index.Fields;
                    filteredIndices.Add(backupIndex);
                }
            }
            return filteredIndices;
        }

        /// <summary>
        /// Returns true only for an index with exactly one field, where that field is the OID field
        /// or, for a feature class, the shape field. For example, an index on OBJECTID alone is
        /// excluded, while an index on OBJECTID and NAME is handled, because its field count is 2.
        /// </summary>
        private static bool CanNotHandleIndex(IIndex index, ITable table)
        {
            if(index.Fields.FieldCount != 1)
            {
                return false;
            }

            string indexedFieldName = index.Fields.get_Field(0).Name;
            if(indexedFieldName == table.OIDFieldName)
            {
                return true;
            }
            var featureClass = table as IFeatureClass;
            if(featureClass != null)
            {
                if(indexedFieldName == featureClass.ShapeFieldName)
                {
                    return true;
                }
            }
            return false;
        }

        private static bool CanHandleIndex(IIndex index, ITable table)
        {
            return !CanNotHandleIndex(index, table);
        }
    }

    /// <summary>
    /// Casting the dataset to ISchemaLock throws when the dataset does not support schema locks.
    /// Disposal always sets a shared lock, whatever lock was held before construction.
    /// </summary>
    public class DatasetSchemaLock : System.IDisposable
    {
        private readonly ISchemaLock m_lock;
        public DatasetSchemaLock(IDataset dataset)
        {
            m_lock = (ISchemaLock)dataset;
            m_lock.ChangeSchemaLock(esriSchemaLock.esriExclusiveSchemaLock);
        }

        public void Dispose()
        {
            m_lock.ChangeSchemaLock(esriSchemaLock.esriSharedSchemaLock);
        }
    }
}
