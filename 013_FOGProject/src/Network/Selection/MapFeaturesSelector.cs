/*
 * Selects map features by face-ID values grouped per element, then handles the layers that got no
 * IDs. Each method starts from the set of AllElementNames and removes every element it updates.
 * The elements left over are cleared, or in inverse mode selected in full, and feature layers
 * outside AllElementNames may be cleared too. Each method ends by redrawing the selection of every
 * element in AllElementNames.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.Network.Selection
{
    public sealed class MapFeaturesSelector
    {
        public MapContext Map { get; set; }

        public IFogStructure Structure { get; set; }

        public IEnumerable<string> AllElementNames { get; set; }

        /// <summary>
        /// Defaults to true: after the leftover elements are handled, feature layers in the map
        /// that belong to no element in AllElementNames also lose their selection.
        /// </summary>
        public bool ClearSelectionAmongOtherLayers { get; set; } = true;

        /// <summary>
        /// Keys in groupedItemIds are database dataset names, resolved through
        /// GetElementByDatabaseName, unlike the element-name overloads below.
        /// </summary>
        public void SelectMapFeaturesByDatasetName(FogNamedHashsets<string> groupedItemIds,
            esriSelectionResultEnum selectionMode = esriSelectionResultEnum.esriSelectionResultNew, bool invers = false)
        {
            HashSet<string> allElementNamesHash = new HashSet<string>(AllElementNames);

            foreach (string datasetName in groupedItemIds.Names)
            {
                IFogElement element = Structure.GetElementByDatabaseName(datasetName);
                UpdateSelection(allElementNamesHash, element, groupedItemIds[datasetName], selectionMode, invers);
            }

            // Leftover elements are handled only in New and And modes; with other modes their
            // current selection is kept. Example: in New mode with IDs for one element only, every
            // other element's layer is cleared.
            if (selectionMode == esriSelectionResultEnum.esriSelectionResultNew ||
                selectionMode == esriSelectionResultEnum.esriSelectionResultAnd)
            {
                if (!invers)
                {
                    ClearSelections(allElementNamesHash);
                }
                else
                {
                    SelectAll(allElementNamesHash);
                    if (ClearSelectionAmongOtherLayers)
                    {
                        // ClearSelections is not called on this branch, so the other-layers step
                        // is applied here directly.
                        ClearSelectionExceptForOtherLayers();
                    }
                }
            }

            RefreshAllSelections();
        }
        public void SelectMapFeaturesByElementNames(FogNamedHashsets<string> groupedItemIds)
        {
            HashSet<string> allElementNamesHash = new HashSet<string>(AllElementNames);

            foreach (string elementName in groupedItemIds.Names)
            {
                IFogElement element = Structure[elementName];
                UpdateSelection(allElementNamesHash, element, groupedItemIds[elementName],
                    esriSelectionResultEnum.esriSelectionResultNew);
            }

            ClearSelections(allElementNamesHash);

            RefreshAllSelections();
        }

        /// <summary>
        /// Groups with no IDs are skipped, so their elements stay in the leftover set and are
        /// cleared like elements that were not listed.
        /// </summary>
        public void SelectMapFeaturesByElementNames(IEnumerable<System.Linq.IGrouping<string, string>> groupedItemIds)
        {
            HashSet<string> allElementNamesHash = new HashSet<string>(AllElementNames);

            foreach (var itemIds in groupedItemIds)
            {
                if (itemIds.Any())
                {
                    IFogElement element = Structure[itemIds.Key];
                    UpdateSelection(allElementNamesHash, element, itemIds, esriSelectionResultEnum.esriSelectionResultNew);
                }
            }

            ClearSelections(allElementNamesHash);

            RefreshAllSelections();
        }

        private void UpdateSelection(HashSet<string> allElementNamesHash, IFogElement element, IEnumerable<string> itemIds,
            esriSelectionResultEnum selectionMode, bool invers = false)
        {
            // Removing the element's InternalName marks it as handled, so the later clear or
            // select-all pass leaves it alone.
            allElementNamesHash.Remove(element.InternalName);

            Map.SelectFeatures(
                element.ESRIFeatureLayer, element.Fields.FaceIDField.ESRIName, itemIds, selectionMode, invers);
        }

        private void RefreshAllSelections()
        {
            foreach (string elementName in AllElementNames)
            {
                IFogElement element = Structure[elementName];

                Map.Refresh(element.ESRIFeatureLayer as ILayer, esriViewDrawPhase.esriViewGeoSelection);
            }
        }

        private void ClearSelections(IEnumerable<string> allElementNames)
        {
            foreach (string fogElementName in allElementNames)
            {
                // Names that resolve to no element or no layer are skipped.
                IFeatureLayer featureLayer = Structure[fogElementName]?.ESRIFeatureLayer;
                if (featureLayer != null)
                {
                    Map.ClearSelection(featureLayer);
                }
            }

            if (ClearSelectionAmongOtherLayers)
            {
                ClearSelectionExceptForOtherLayers();
            }
        }

        private void SelectAll(IEnumerable<string> allElementNames)
        {
            foreach (string fogElementName in allElementNames)
            {
                IFeatureLayer featureLayer = Structure[fogElementName]?.ESRIFeatureLayer;
                if (featureLayer != null)
                {
                    // A null query filter puts no condition on what is selected in the layer.
                    Map.SelectFeatures(featureLayer, (IQueryFilter)null, esriSelectionResultEnum.esriSelectionResultNew, false);
                }
            }
        }

        private void ClearSelectionExceptForOtherLayers()
        {
            HashSet<IFeatureLayer> protectedLayers = new HashSet<IFeatureLayer>();

            foreach (string elementName in AllElementNames)
            {
                IFeatureLayer fl = Structure[elementName]?.ESRIFeatureLayer;
                if (fl != null)
                {
                    protectedLayers.Add(fl);
                }                
            }

            // ToList gathers the layers before any selection is cleared.
            foreach (IFeatureLayer lyr in Map.GetLayers(ArcMapLayerType.FeatureLayer).OfType<IFeatureLayer>()
                .Where(lyr => !protectedLayers.Contains(lyr))
                .ToList())
            {
                Map.ClearSelection(lyr);
            }
        }
    }
}
