using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using FOG.Interfaces;

namespace FOG.Project.SpecificObjects {
    public abstract partial class FogTableBasedSpecialWorkspace<TTypeCode, TDatasetType> : IFogTableBasedSpecialWorkspace where TDatasetType : IFogUniqueIdRowProviderDataset {
        /// <summary>
        /// A null project passes a null structure on, so datasets are still added without one.
        /// </summary>
        public void Initialize(IFogProject project) {
            Initialize(project == null ? null : project.Structure);
        }

        /// <summary>
        /// The structure must be set before AddDatasets runs, because subclasses build their
        /// datasets against CurrentStructure.
        /// </summary>
        public void Initialize(IFogStructure structure) {
            CurrentStructure = structure;
            AddDatasets();
        }

        protected abstract void AddDatasets();
        protected abstract TTypeCode GetDatasetTypeCode(TDatasetType dataset);

        /// <summary>
        /// Loads every dataset in the order they were added.
        /// </summary>
        public void LoadData() {
            foreach (TDatasetType dataset in m_datasets) {
                dataset.LoadData();
            }
        }

        /// <summary>
        /// Loads every dataset, giving one loading error object per dataset in the order they
        /// were added; an object whose IsError is false means that dataset loaded cleanly.
        /// </summary>
        public IEnumerable<IFogRowProvidingDatasetLoadingError> LoadDataRemovingFailures() {
            var loadingErrors = new List<IFogRowProvidingDatasetLoadingError>();
            foreach (TDatasetType dataset in m_datasets) {
                loadingErrors.Add(dataset.LoadDataRemovingFailures());
            }
            return loadingErrors;
        }

        /// <summary>
        /// Saves every dataset in the order they were added.
        /// </summary>
        public void SaveData() {
            foreach (TDatasetType dataset in m_datasets) {
                dataset.SaveData();
            }
        }

        /// <summary>
        /// Saving comes first so the reload reads back what was just written.
        /// </summary>
        public void SaveAndReloadData() {
            SaveData();
            LoadData();
        }

        /// <summary>
        /// Each type code may be registered only once; a duplicate makes Dictionary.Add throw
        /// before the dataset reaches the list, so both collections stay in step.
        /// </summary>
        protected void AddDataset(TDatasetType dataset) {
            m_datasetByCode.Add(GetDatasetTypeCode(dataset), dataset);
            m_datasets.Add(dataset);
        }

        protected IFogStructure CurrentStructure {
            get;
            private set;
        }

        /// <summary>
        /// An unregistered type code throws KeyNotFoundException.
        /// </summary>
        public TDatasetType this[TTypeCode typeCode] {
            get { return m_datasetByCode[typeCode]; }
        }


        public IList<TDatasetType> Datasets {
            get { return m_datasets; }
        }

        private readonly Dictionary<TTypeCode, TDatasetType> m_datasetByCode = new Dictionary<TTypeCode, TDatasetType>();
        private readonly List<TDatasetType> m_datasets = new List<TDatasetType>();
    }
}
