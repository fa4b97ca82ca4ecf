/*
 * Rebuilds the attribute indexes of tables in a geodatabase workspace. BatchUpdate walks the
 * datasets from SafeDatasetIterator and passes those that are ITable to Update. Update holds an
 * exclusive schema lock while it copies the indexes it can handle, deletes them from the table and
 * adds the copies back. Single-field indexes on the object ID field, and on the shape field of a
 * feature class, are left in place.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;
using Fog.LegacySupport.Intefaces;
using FOG.Common;

namespace Fog.LegacySupport.Updater
{
    internal partial class AttributeIndicesUpdater : IAttributeIndicesUpdater
    {
        public void BatchUpdate(IWorkspace workspace)
        {
            using (var iterator = new SafeDatasetIterator())
            {
                iterator.Initalize(workspace, esriDatasetType.esriDTAny);
                foreach (IDataset dataset in iterator)
                {
                    // Other dataset kinds are skipped, since Update casts its argument to ITable.
                    if (dataset is ITable)
                    {
                        Update(dataset);
                    }
                }
            }
        }

        /// <remarks>
        /// Recalculate, rebuild(all indexes) or repair(spatial index only) can used only on PGIS or SDE workspace
        /// In other words, this is a just ESRI API wrapper for indexes
        /// </remarks>
        public void Update(IDataset dataset)
        {
            using (var schemaLock = new DatasetSchemaLock(dataset))
            {
                var table = (ITable)dataset;
                // Copies are taken before deletion because DeleteHandlableIndices releases the
                // original COM index objects.
                var copies = CopyHandlableIndices(table);
                DeleteHandlableIndices(table);
                InsertCopiedIndices(table, copies);
            }
        }

        private bool CanNotHandleIndex(IIndex index, ITable table)
        {
            // Example: an index on two fields has a FieldCount of 2 and returns false here, so it
            // is rebuilt even if one of its fields is the OID field.
            if (index.Fields.FieldCount != 1)
            {
                return false;
            }
            string fieldName = index.Fields.get_Field(0).Name;
            if (fieldName == table.OIDFieldName)
            {
                return true;
            }
            // The shape field is checked only when the table is also an IFeatureClass.
            if (table is IFeatureClass && fieldName == ((IFeatureClass)table).ShapeFieldName)
            {
                return true;
            }
            return false;
        }

        private bool CanHandleIndex(IIndex index, ITable table)
        {
            return (!CanNotHandleIndex(index, table));
        }

        private void DeleteHandlableIndices(ITable table)
        {
            var indices = table.Indexes;
            // Indexes to delete are gathered first, so no DeleteIndex call happens while the loop
            // is still reading the table's index collection.
            var list = new List<IIndex>();
            for (int i = 0; i < indices.IndexCount; i++)
            {
                var index = indices.get_Index(i);
                if (CanHandleIndex(index, table))
                {
                    list.Add(index);
                }
            }
            foreach (var index in list)
            {
                table.DeleteIndex(index);
                // ReleaseComObject applies only to COM objects, hence the check before releasing
                // the deleted index.
                if (Marshal.IsComObject(index))
                {
                    Marshal.ReleaseComObject(index);
                }
            }
        }

        private static void InsertCopiedIndices(ITable table, IEnumerable<IIndex> indexCopies)
        {
            foreach (var index in indexCopies)
            {
                // Adds the copies in the order CopyHandlableIndices returned them.
                table.AddIndex(index);
            }
        }
    }
}
