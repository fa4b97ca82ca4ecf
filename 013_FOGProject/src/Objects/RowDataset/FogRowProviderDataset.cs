/*
 * Fills a dataset with the rows of one element's table, read through a search cursor. The
 * constructor finds that element in the structure by the subclass's ElementName. LoadData builds a
 * query filter from DatasetFilter, clears the items and calls the before-loading hook. It then
 * turns each row into a fog row, hands it to the subclass and calls the after-loading hook. The
 * removing-failures path collects per-row errors for the subclass to wrap, and DatasetFilter must
 * be set before either load runs.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Objects.RowDataset
{
    public abstract class FogRowProviderDataset : IFogRowProviderDataset, IDisposable
    {
        protected abstract string ElementName { get; }
        /// <summary>
        /// ElementName is an abstract property read here during base construction, before the
        /// subclass constructor body runs, so an override must not rely on fields that constructor
        /// sets.
        /// </summary>
        protected FogRowProviderDataset(IFogStructure structure)
        {
            CurrentStructure = structure;
            Element = CurrentStructure[ElementName];
        }

        protected IFogStructure CurrentStructure { get; set; }
        protected IFogDatasetFilter DatasetFilter { get; set; }
        public IFogElement Element { get; protected set; }

        public void LoadData()
        {
            if (CurrentStructure == null)
                return;

            // The filter is created and released here, so callers of LoadDataByFilter keep
            // ownership of any filter they pass in.
            var queryFilter = CreateFilterForDatasetItems();
            LoadDataByFilter(queryFilter);
            CommonUtils.ReleaseComObject(queryFilter);
        }

        public virtual void LoadDataByFilter(IQueryFilter queryFilter)
        {
            IFogElement element = Element;

            // Clearing first makes a reload replace the previous items instead of appending to
            // them.
            ClearItems();

            OnBeforeLoadingData(queryFilter);

            using (var cursor = FOGCursor.MakeSearchCursor(element.ESRITable, queryFilter, true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    // Each row becomes a new fog row keyed by its OID and filled from the row
                    // buffer before the subclass stores it.
                    var fogRow = element.CreateRow(row.OID);
                    fogRow.FromRowBuffer(row);
                    AddItemForRow(fogRow);
                }
            }

            OnAfterLoadingData();
        }

        protected virtual void DeleteDataByFilter(IQueryFilter queryFilter)
        {
            using (var cursor = FOGCursor.MakeUpdateCursor(Element.ESRITable, queryFilter))
            {
                // The loop variable is not used; DeleteCurrent removes whichever row the update
                // cursor currently sits on.
                foreach (IRow row in cursor.Rows)
                {
                    cursor.DeleteCurrent();
                }
            }
        }

        public IFogRowProvidingDatasetLoadingError LoadDataRemovingFailures()
        {
            if (CurrentStructure == null)
                return FogRowProvidingDatasetLoadingError.NoError;

            var queryFilter = CreateFilterForDatasetItems();
            // The try/finally releases the filter even when loading throws.
            try
            {
                return LoadDataByFilterRemovingFailures(queryFilter);
            }
            finally
            {
                CommonUtils.ReleaseComObject(queryFilter);
            }
        }

        /// <summary>
        /// A null binding from the subclass means the row loaded without error. The gathered
        /// bindings, possibly none, go as an array to CreateLoadingError. OnAfterLoadingData is not
        /// called on this path.
        /// </summary>
        protected virtual IFogRowProvidingDatasetLoadingError LoadDataByFilterRemovingFailures(IQueryFilter queryFilter)
        {
            IFogElement element = Element;

            var loadingErrorVector = new List<IFogRowProviderLoadingExceptionBinding>();

            ClearItems();

            OnBeforeLoadingData(queryFilter);

            using (var cursor = FOGCursor.MakeSearchCursor(element.ESRITable, queryFilter, true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    var fogRow = element.CreateRow(row.OID);
                    fogRow.FromRowBuffer(row);

                    var possibleLoadingError = AddItemForRowRemovingFailures(fogRow);
                    if (possibleLoadingError != null)
                    {
                        loadingErrorVector.Add(possibleLoadingError);
                    }
                }
            }

            return CreateLoadingError(loadingErrorVector.ToArray());
        }

        protected virtual void OnBeforeLoadingData(IQueryFilter queryFilter) { }
        protected virtual void OnAfterLoadingData() { }

        protected abstract void AddItemForRow(IFogRow row);
        protected abstract IFogRowProviderLoadingExceptionBinding AddItemForRowRemovingFailures(IFogRow row);
        protected abstract IFogRowProvidingDatasetLoadingError CreateLoadingError(IFogRowProviderLoadingExceptionBinding[] rowLoadingErrors);

        protected IQueryFilter CreateFilterForDatasetItems()
        {
            return DatasetFilter.CreateFilterForDatasetItems();
        }

        public abstract bool SaveData();

        /// <summary>
        /// Raises a dataset-modified event for this element name through the structure's object
        /// group factory.
        /// </summary>
        protected void OnSavedEvent()
        {
            CurrentStructure.ObjectGroupFactory.DatasetEvents
                            .OnDatasetModified(ElementName);
        }

        protected abstract int Count { get; }
        protected abstract void ClearItems();


        public void Dispose()
        {
            Dispose(true);
        }

        ~FogRowProviderDataset()
        {
            Dispose(false);
        }

        /// <summary>
        /// Dispose passes true and also suppresses the finalizer; the finalizer passes false.
        /// Either way the references are dropped, so later LoadData and LoadDataRemovingFailures
        /// calls return without loading.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                GC.SuppressFinalize(this);
            }

            // release managed objects
            Element = null;
            CurrentStructure = null;
            DatasetFilter = null;
        }
    }
}
