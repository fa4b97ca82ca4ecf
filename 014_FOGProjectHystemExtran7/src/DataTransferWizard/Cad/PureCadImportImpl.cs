/*
 * Copies features from a CAD file into project elements. ImportFromCAD first builds the staging
 * geodatabase, then counts matching features across all import infos to size the progress bar. For
 * each info with a layer name and a layer field, it selects the staging features whose layer field
 * equals the layer name. It inserts them into the element's feature class with newly generated
 * IDs. ImportContext, ProgressBar, AssociationsFactory and Options must be set before
 * ImportFromCAD is called.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.DataTransfer;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.DataTransferWizard.Cad
{
    class PureCadImportImpl
    {
        private IHeTemporalCadGeodatabaseContent m_cadGeodatabaseContent;

        public PureCadImportImpl(IFogStructure structure)
        {
            Structure = structure;
        }

        private IFogStructure Structure { get; set; }

        public CadImportContext ImportContext { get; set; }
        public IFogProgressBar ProgressBar { get; set; }
        public IAssociationsFactory AssociationsFactory { get; set; }
        public IFogImportOptions Options { get; set; }

        /// <summary>
        /// The staging geodatabase of the import, once created; the importer disposes it when it finishes.
        /// </summary>
        public TemporalCadGeodatabase CadGeodatabase => (m_cadGeodatabaseContent as HeTemporalCadGeodatabaseContent)?.CadGeodatabase;

        public void ImportFromCAD()
        {
            m_cadGeodatabaseContent = CreateCadContent();

            var virtualFeatureClass = m_cadGeodatabaseContent.CreateVirtualCadFeatureClass();

            ProgressBar.Update(
                string.Empty,
                EstimateImportFromCADIterationsCount(virtualFeatureClass));

            foreach (var info in ImportContext.ImportInfos)
            {
                var fogElement = info.FogElement;
                // The same skip rule is used in the estimate, so the progress total matches the
                // steps taken here.
                if (string.IsNullOrEmpty(info.LayerName) || string.IsNullOrEmpty(info.LayerFieldName))
                    continue;
                ProgressBar.Message = fogElement.DisplayName + " " + FOG.Common.Properties.Resources.PROCESSING;
                var queryFilter = GdbUtils.CreateQueryFilter(
                    string.Empty,
                    FogQueryConstructor.FieldEquals(m_cadGeodatabaseContent.GetFullFieldName(info.LayerFieldName), info.LayerName));
                var idField = fogElement.Fields.IDField;
                // One ID is requested per feature that matches the filter, one per row dequeued
                // below; e.g. 12 matching features give a queue of 12 IDs.
                var idQueue = new Queue<string>(fogElement.GetNewUniqueIds(virtualFeatureClass.GetFeatureCount(queryFilter)));
                var mapping = info.CreateIndicesMapping();
                var tableAssociations = ((TableAssociations)AssociationsFactory[fogElement.InternalName]);
                // Associations are found first by the element's internal name, then by the dataset
                // name of the source table.
                var associations = tableAssociations[((IDataset)info.CorrespondingTable).Name];
                using (var searchCursor = FOGCursor.MakeSearchCursor(virtualFeatureClass, queryFilter, true))
                using (var insertCursor = FOGCursor.MakeInsertCursor(fogElement.ESRIFeatureClass))
                {
                    // One buffer is reused for every row; each row overwrites the mapped values
                    // and the ID before it is inserted.
                    var rowBuffer = GdbUtils.CreateFeatureBuffer(fogElement.ESRIFeatureClass);
                    foreach (var sourceFeature in searchCursor.Features)
                    {
                        associations.CopyFeatureValues(sourceFeature, rowBuffer, mapping, Options);
                        var fogId = idQueue.Dequeue();
                        // Blank or whitespace IDs are written as null rather than as empty text.
                        if (string.IsNullOrWhiteSpace(fogId))
                        {
                            fogId = null;
                        }
                        fogElement.SetRowValue(rowBuffer, idField.InternalName, fogId);
                        insertCursor.InsertFeature(rowBuffer);
                        ProgressBar.Step();
                    }
                }
            }
        }

        private IHeTemporalCadGeodatabaseContent CreateCadContent()
        {
            // Shares this importer's progress bar, so staging creation reports on the same bar
            // before the import loop resets it.
            var cadContentConstructor = new CadContentConstructor() { ProgressBar = ProgressBar };
            return cadContentConstructor.ConstructGeodatabaseContent(ImportContext.ImportOptions.CADPath, ImportContext.SourceWorkspace);
        }

        private int EstimateImportFromCADIterationsCount(IFeatureClass virtualFeatureClass)
        {
            var iterationsCount = 0;
            foreach (var info in ImportContext.ImportInfos)
            {
                if (string.IsNullOrEmpty(info.LayerName) || string.IsNullOrEmpty(info.LayerFieldName))
                    continue;

                var queryFilter = GdbUtils.CreateQueryFilter(
                    string.Empty,
                    FogQueryConstructor.FieldEquals(m_cadGeodatabaseContent.GetFullFieldName(info.LayerFieldName), info.LayerName));
                iterationsCount += GdbUtils.GetFeatureCount(virtualFeatureClass, queryFilter);
            }
            return iterationsCount;
        }
    }
}
