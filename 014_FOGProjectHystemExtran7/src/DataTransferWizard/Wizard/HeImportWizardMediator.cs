/*
 * Adapts the generic import wizard mediator so that a source table can stand for a CAD layer. When
 * the workspace layer has CAD layer datasets, the dataset list shows one item per layer, each
 * carrying its layer info. Otherwise the items wrap plain dataset names with empty layer info. The
 * chosen item's layer info is copied onto the association when the mapping is set up.
 * CreateImportInfo then passes the layer field name and layer name into the import info, which the
 * CAD importer uses to filter staging features.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.DataTransfer;
using FOG.Project.DataTransfer.Wizard;
using FOG.Project.DataTransfer.Workspaces;
using System.Linq;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.DataTransferWizard.Wizard
{
    class HeImportWizardMediator : ImportWizardMediator
    {
        public HeImportWizardMediator(IFogProject project)
            : base(project)
        {
        }

        public HeImportWorkspaceLayer NetworkWorkspaceSubset { get; set; }

        /// <inheritdoc />
        protected override IDataTransferDatasetAssociation InstantiateAssociation()
        {
            return new He7AssociationInfo();
        }

        /// <inheritdoc />
        protected override void EstablishDatasetMapping(IDataTransferDatasetAssociation associationInfo, DatasetComboBoxItem selectedDatasetItem)
        {
            // Both casts assume the association comes from InstantiateAssociation and the item
            // from GetContentCollection; any other type throws InvalidCastException.
            base.EstablishDatasetMapping(associationInfo, selectedDatasetItem);
            ((IHe7DataTransferDatasetAssociation)associationInfo).LayerInfo = ((HeDatasetComboBoxItem)selectedDatasetItem).LayerInfo;
        }

        /// <inheritdoc />
        protected override IDataTransferWizardFieldmappingDialog CreateFieldsMappingDialog(IFogElement fogElement, ImportedWorkspaceLayer workspaceLayer, IDataTransferDatasetAssociation associationInfo)
        {
            var foreignTableName = associationInfo.ExternalFeatureClassName;
            // Special field values come from the workspace rules for the element that the
            // association names.
            var tableAssociations = (TableAssociations)workspaceLayer.Workspace.Rules[associationInfo.FogElementName];
            IDictionary<string, SpecialFieldValueBase> specialValues = tableAssociations.SpecialValues;
            return new HeImportWizardFieldMappingDialog(
                fogElement,
                workspaceLayer.TryGetTable(foreignTableName),
                specialValues,
                associationInfo.DefaultValues);
        }

        /// <inheritdoc />
        protected override DatasetComboBoxItem[] GetContentCollection(
            ImportedWorkspaceLayer workspaceLayer,
            ImportContentType contentType)
        {
            DatasetComboBoxItem[] tableNames;

            var hystemWorkspaceLayer = ((HeImportWorkspaceLayer)workspaceLayer);
            if (hystemWorkspaceLayer.HasCadLayerDatasets)
            {
                // The array is sized to the dictionary count and filled in its enumeration order.
                tableNames = new DatasetComboBoxItem[hystemWorkspaceLayer.CadLayerDatasets.Count];
                var i = 0;
                foreach (var layerInfo in hystemWorkspaceLayer.CadLayerDatasets.Values)
                {
                    tableNames[i++] = new HeDatasetComboBoxItem(layerInfo.TableName, layerInfo);
                }
            }
            else
            {
                // Plain names get CadLayerDatasetInfo.Empty, so LayerInfo is never null on these
                // items.
                tableNames = workspaceLayer.GetDatasetNamesByType(contentType)
                    .Select(name => new HeDatasetComboBoxItem(name)).Cast<DatasetComboBoxItem>().ToArray();
            }

            return tableNames;
        }

        protected class HeDatasetComboBoxItem : DatasetComboBoxItem
        {
            public IHe7CadLayerDatasetInfo LayerInfo { get; private set; }

            /// <inheritdoc />
            public HeDatasetComboBoxItem(string tableName, IHe7CadLayerDatasetInfo layer)
                : base(tableName) {
                LayerInfo = layer;
            }

            /// <inheritdoc />
            public HeDatasetComboBoxItem(string tableName)
                : this(tableName, CadLayerDatasetInfo.Empty)
            { }

            /// <inheritdoc />
            public override string ToString()
            {
                // Layer-backed items show the layer name; items with no layer info fall back to
                // the base text.
                if (LayerInfo != null && LayerInfo != CadLayerDatasetInfo.Empty)
                    return LayerInfo.LayerName;

                return base.ToString();
            }
        }

        protected class He7AssociationInfo : AssociationInfo, IHe7DataTransferDatasetAssociation
        {
            /// <inheritdoc />
            public IHe7CadLayerDatasetInfo LayerInfo { get; set; }
        }

        /// <inheritdoc />
        protected override ImportInfo CreateImportInfo(
            IDataTransferDatasetAssociation associationInfo,
            ImportedDataset externalData)
        {
            var hystemAssociationInfo = (IHe7DataTransferDatasetAssociation)associationInfo;
            // Reads the layer info that EstablishDatasetMapping stored; it must have been set
            // before this call, or the property access throws.
            var hystemInfo = new ImportInfo(m_project.Structure[associationInfo.FogElementName],
                externalData.Data,
                associationInfo.MappedFields,
                hystemAssociationInfo.LayerInfo.LayerFieldName,
                hystemAssociationInfo.LayerInfo.LayerName,
                associationInfo.DefaultValues);
            return hystemInfo;
        }
    }
}
