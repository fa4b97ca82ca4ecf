/*
 * Holds the three cross-section datasets (original, special and open channel) that Initialize
 * registers, both keyed by type code and in registration order. Load and save calls are passed to
 * every dataset in that order. Single items are either built as standard sections by a factory or
 * loaded from the dataset the name points to. The type and format queries behind conversion and
 * table layouts are answered from each dataset's CrossSectionType. Initialize must run exactly
 * once before any other member: a second call throws ArgumentException from the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.Objects.RowDataset;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
    internal sealed class He7CrossSectionWorkspace
    {
        /// <summary>
        /// Reset to true by each LoadData; cleared when any dataset load throws ArgumentException.
        /// </summary>
        public bool UniqueCrossSectionNames { get; private set; }

        private IFogStructure CurrentStructure { get; set; }

        public void Initialize(IFogProject project)
        {
            // A null project passes a null structure through to the datasets.
            Initialize(project != null ? project.Structure : null);
        }

        public void Initialize(IFogStructure structure)
        {
            CurrentStructure = structure;
            AddDataset(new He7OriginalCrossSectionDataset(structure, this));
            AddDataset(new He7SpecialCrossSectionDataset(structure, this));
            AddDataset(new He7OpenChannelDataset(structure, this));
        }

        public void LoadData()
        {
            // Only ArgumentException is caught, and it only clears the flag; the remaining
            // datasets still load, and other exceptions propagate.
            UniqueCrossSectionNames = true;
            foreach (He7CrossSectionDataset dataset in Datasets)
            {
                try
                {
                    dataset.LoadData();
                }
                catch (ArgumentException)
                {
                    UniqueCrossSectionNames = false;
                }
            }
        }

        public IHe7CrossSection LoadSingleItem(He7CrossSectionName crossSectionName)
        {
            // Standard sections are constructed by the factory and never read from a dataset.
            if (crossSectionName.IsCrossSectionStandard)
            {
                return ConstructStandardCrossSection(crossSectionName);
            }
            He7CrossSectionDataset dataset = this[crossSectionName.DatasetType];
            // The item is loaded into the dataset first, then fetched from its Items by ID.
            dataset.LoadSingleItem(crossSectionName.CustomSectionId);
            return dataset.Items.GetById(crossSectionName.CustomSectionId);
        }

        IHe7CrossSection ConstructStandardCrossSection(He7CrossSectionName crossSectionName)
        {
            var factory = new He7PredefinedSectionsFactory(this);
            return factory.ConstructStandardCrossSection(crossSectionName);
        }

        public void SaveData()
        {
            foreach (He7CrossSectionDataset dataset in Datasets)
            {
                dataset.SaveData();
            }
        }

        /// <summary>
        /// Reloading after the save refreshes both the items and UniqueCrossSectionNames from
        /// stored data.
        /// </summary>
        public void SaveAndReloadData()
        {
            SaveData();
            LoadData();
        }

        private void AddDataset(He7CrossSectionDataset dataset)
        {
            // Each dataset must set CrossSectionType in its constructor, as all three registered
            // ones do; a duplicate type code throws ArgumentException.
            m_datasetByCode.Add(dataset.CrossSectionType.TypeCode, dataset);
            m_datasets.Add(dataset);
        }

        public He7CrossSectionDataset this[CrossSectionClassType typeCode]
        {
            get
            {
                // Throws KeyNotFoundException for an unregistered code.
                return m_datasetByCode[typeCode];
            }
        }

        public IList<He7CrossSectionDataset> Datasets
        {
            get
            {
                return m_datasets;
            }
        }

        public IList<He7CrossSectionType> Types
        {
            get
            {
                // Builds a new list on every call, in registration order.
                IEnumerable<He7CrossSectionType> types = Datasets.Select(dataset => dataset.CrossSectionType);
                return types.ToList();
            }
        }

        public IList<He7CrossSectionType> GetConvertableTypes(CrossSectionClassType typeCode)
        {
            He7CrossSectionDataset dataset;
            // An unknown code gives null instead of an exception.
            if (!m_datasetByCode.TryGetValue(typeCode, out dataset))
            {
                return null;
            }
            // Every listed target code must be registered, or the indexer throws. For example,
            // Original yields the Special and OpenWaterChannel types, in that order.
            IEnumerable<He7CrossSectionType> types =
                from convertableTypeCode in dataset.CrossSectionType.TypesToConvertInto.Cast<CrossSectionClassType>()
                    select this[convertableTypeCode].CrossSectionType;
            return types.ToList();
        }

        public IList<He7CrossSectionDataFormat> GetAvailableLayouts(CrossSectionClassType typeCode)
        {
            He7CrossSectionDataset dataset;
            if (!m_datasetByCode.TryGetValue(typeCode, out dataset))
            {
                return null;
            }
            // Returns a copy, so callers cannot change the type's own format list.
            return dataset.CrossSectionType.DataFormats.ToList();
        }

        public He7CrossSectionDataFormat GetDataFormat(CrossSectionClassType typeCode,
            CrossSectionFormat formatCode)
        {
            // An unknown type code throws; an unknown format code returns null.
            return GetDataType(typeCode).GetFormatByCode(formatCode);
        }

        public He7CrossSectionType GetDataType(CrossSectionClassType typeCode)
        {
            return this[typeCode].CrossSectionType;
        }

        public static He7CrossSection InstantiateCrossSection(IRowBuffer esriRow, IFogElement element,
            CrossSectionClassType typeCode)
        {
            // Needs no dataset instance; any code other than the three handled returns null.
            if (typeCode == CrossSectionClassType.Original)
            {
                return new He7OriginalCrossSection(esriRow, element);
            }
            else if (typeCode == CrossSectionClassType.Special)
            {
                return new He7SpecialCrossSection(esriRow, element);
            }
            else if (typeCode == CrossSectionClassType.OpenWaterChannel)
            {
                return new He7OpenChannel(esriRow, element);
            }
            return null;
        }

        readonly Dictionary<CrossSectionClassType, He7CrossSectionDataset> m_datasetByCode =
            new Dictionary<CrossSectionClassType, He7CrossSectionDataset>();

        readonly List<He7CrossSectionDataset> m_datasets =
            new List<He7CrossSectionDataset>();
    }
}
