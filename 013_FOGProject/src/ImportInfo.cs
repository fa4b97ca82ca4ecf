/*
 * Bundles what an import into one FOG element needs: the source table, an optional filter, the
 * FOG-to-source field-name map, layer naming and default values. CreateIndicesMapping turns the
 * name map into a field mapping between the source table and the element's ESRI table.
 */
using System.Collections.Generic;

namespace FOG.Project
{
    using global::ESRI.ArcGIS.Geodatabase;

    using FOG.Common.Utilities.Mapping;
    using FOG.Interfaces;
    public class ImportInfo : IFogProjectTableImportInfo
    {
        #region Constructors

        /// <summary>
        /// Leaves the layer field name, the layer name and the default values null.
        /// </summary>
        public ImportInfo(IFogElement fogElement, ITable correspondingTable, IDictionary<string, string> map)
            : this(fogElement, correspondingTable, map, null, null, null)
        {
        }

        public ImportInfo(IFogElement fogElement, ITable correspondingTable, IDictionary<string, string> map, string layerFieldName, string layerName, IDictionary<string, object> defaultValues)
        {
            FogElement = fogElement;
            CorrespondingTable = correspondingTable;
            Map = map;
            LayerFieldName = layerFieldName;
            LayerName = layerName;
            DefaultValues = defaultValues;
        }

        #endregion

        #region Properties
        public IFogElement FogElement { get; set; }

        public ITable CorrespondingTable { get; set; }

        /// <summary>
        /// No constructor sets this filter, so it stays null until assigned.
        /// </summary>
        public IQueryFilter CorrespondigTableFilter { get; set; }

        /// <summary>
        /// key - Name of field in FOG Layer
        /// value - Name of field from correspondingTable
        /// </summary>
        public IDictionary<string, string> Map { get; set; }

        public string LayerName { get; set; }

        public string LayerFieldName { get; set; }

        public IDictionary<string, object> DefaultValues { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Starts from a simple mapper built between the two tables, then applies each map entry
        /// that has a non-empty source name. The result of TryMap is not checked. FogElement must
        /// be an IFogDataLayerSet for the cast to work.
        /// </summary>
        public IFogFieldMapping CreateIndicesMapping()
        {
            var mapper = new FogFieldMappingFactory().CreateSimpleMapper(CorrespondingTable, ((IFogDataLayerSet)FogElement).ESRITable).Value;

            foreach (var item in Map)
            {
                if (!string.IsNullOrEmpty(item.Value))
                {
                    mapper.TryMap(item.Key, item.Value);
                }
            }
            return mapper;
        }
        #endregion
    }
}
