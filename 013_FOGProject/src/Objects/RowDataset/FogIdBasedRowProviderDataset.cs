/*
 * Loads and deletes rows by a string id, through filters built by DatasetFilter, which must
 * implement IFogIdDatasetFilter. Each operation returns at once when no structure is current and
 * releases the COM filter after use. Loading a single id that matches no rows adds a new row
 * carrying that id, so the dataset then holds one item for it. UniqueIdRepository is created with
 * an empty prefix and a start suffix of 100.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Objects.RowDataset
{
    public abstract class FogIdBasedRowProviderDataset<T> : FogRowProviderCollectionBasedDataset<T>, IFogUniqueIdRowProviderDataset
        where T : IFogObservableRowProvider
    {
        protected FogIdBasedRowProviderDataset(IFogStructure structure): base(structure)
        {
            UniqueIdRepository = new UniqueItemIdRepository
            {
                Prefix = string.Empty,
                StartSuffix = 100
            };
        }

        public void LoadSingleItem(string id)
        {
            if (CurrentStructure == null)
            {
                return;
            }

            var filter = CreateFilterForSingleDatasetItem(id);

            LoadDataByFilter(filter);

            // If the id matches nothing, a new row whose id field holds that id is added, so the
            // caller can work with the item whether or not it exists in storage.
            if (Count == 0)
            {
                var fogRow = Element.CreateNewRow();
                fogRow[Element.Fields.IDFieldName] = id;
                AddItemForRow(fogRow);
            }

            CommonUtils.ReleaseComObject(filter);
        }

        public void LoadByIds(IEnumerable<string> ids)
        {
            if (CurrentStructure == null)
            {
                return;
            }

            var filter = CreateFilterForDatasetItems(ids);

            LoadDataByFilter(filter);

            CommonUtils.ReleaseComObject(filter);
        }

        /// <summary>
        /// Works like LoadSingleItem, but rows that fail to load are dropped and the loading error
        /// is returned; NoError is returned when no structure is current.
        /// </summary>
        public IFogRowProvidingDatasetLoadingError LoadSingleItemRemovingFailures(string id)
        {
            if (CurrentStructure == null)
            {
                return FogRowProvidingDatasetLoadingError.NoError;
            }

            var filter = CreateFilterForSingleDatasetItem(id);

            var result = LoadDataByFilterRemovingFailures(filter);

            if (Count == 0)
            {
                var fogRow = Element.CreateNewRow();
                fogRow[Element.Fields.IDFieldName] = id;
                AddItemForRow(fogRow);
            }

            CommonUtils.ReleaseComObject(filter);
            return result;
        }

        /// <summary>
        /// Deletion goes through the same id filters as loading, for a set of ids or, below, a
        /// single id.
        /// </summary>
        public void DeleteItems(IEnumerable<string> ids)
        {
            if (CurrentStructure == null)
            {
                return;
            }

            var filter = CreateFilterForDatasetItems(ids);

            DeleteDataByFilter(filter);

            CommonUtils.ReleaseComObject(filter);
        }

        public void DeleteSingleItem(string id)
        {
            if (CurrentStructure == null)
            {
                return;
            }

            var filter = CreateFilterForSingleDatasetItem(id);

            DeleteDataByFilter(filter);

            CommonUtils.ReleaseComObject(filter);
        }

        /// <summary>
        /// The cast throws InvalidCastException if DatasetFilter is not an IFogIdDatasetFilter.
        /// </summary>
        private IFogIdDatasetFilter IdDatasetFilter => (IFogIdDatasetFilter) DatasetFilter;

        public UniqueItemIdRepository UniqueIdRepository { get; private set; }

        private IQueryFilter CreateFilterForSingleDatasetItem(string id)
        {
            return IdDatasetFilter.CreateFilterForSingleDatasetItem(id);
        }

        private IQueryFilter CreateFilterForDatasetItems(IEnumerable<string> ids)
        {
            return IdDatasetFilter.CreateFilterForDatasetItems(ids);
        }
    }
}
