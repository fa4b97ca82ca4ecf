/*
 * Immutable holder naming a CAD layer dataset: its table, its layer, and the field that carries
 * the layer name. Empty is one shared instance built by the private constructor, with all three
 * properties left null.
 */
using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project.ExportImport;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    internal class CadLayerDatasetInfo : IHe7CadLayerDatasetInfo
    {
        public static readonly IHe7CadLayerDatasetInfo Empty = new CadLayerDatasetInfo();

        private CadLayerDatasetInfo()
        {
        }

        /// <summary>
        /// The argument order differs from the assignment order: table comes first, then layer,
        /// then field.
        /// </summary>
        public CadLayerDatasetInfo(string tableName, string layerName, string fieldName)
        {
            LayerName = layerName;
            TableName = tableName;
            LayerFieldName = fieldName;
        }

        public string LayerName { get; private set; }

        public string LayerFieldName { get; private set; }

        public string TableName { get; private set; }
    }
}
