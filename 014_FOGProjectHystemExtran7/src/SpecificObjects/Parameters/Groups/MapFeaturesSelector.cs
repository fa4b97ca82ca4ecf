/*
 * Mirrors item ids onto map selections. For each dataset name, the element's feature layer is
 * selected by its face id field and its selection drawing is refreshed. Elements in
 * AllElementNames that got no ids are cleared. SelectMapFeatures always clears them;
 * SelectMapFeaturesByDatasetName clears them only for a new selection.
 */
using System.Collections.Generic;
using System.Linq;

using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groups
{
    internal sealed class MapFeaturesSelector
    {
        public MapContext Map { get; set; }

        public IFogStructure Structure { get; set; }
        
        public IEnumerable<string> AllElementNames { get; set; }

        public void SelectMapFeatures(IEnumerable<IGrouping<string, string>> groupedItemIds)
        {
            // This is a working copy of AllElementNames; the names still in it after the loop are
            // the layers to clear.
            var allElementNames = new HashSet<string>(AllElementNames);

            foreach (IGrouping<string, string> group in groupedItemIds)
            {
                // Groups are keyed by database name while the clear list holds internal names, so
                // the element is looked up to remove the right entry.
                IFogElement element = Structure.GetElementByDatabaseName(group.Key);
                allElementNames.Remove(element.InternalName);
                Map.SelectFeatures(element.ESRIFeatureLayer,
                    element.Fields.FaceIDField.ESRIName,
                    group,
                    false);
                // Only the selection draw phase is refreshed, not the whole map.
                Map.Refresh(element.ESRIFeatureLayer, ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewGeoSelection);
            }

            foreach (string name in allElementNames)
            {
                // Structure is indexed by internal name here.
                IFogElement element = Structure[name];
                Map.ClearSelection(element.ESRIFeatureLayer);
                Map.Refresh(element.ESRIFeatureLayer, ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewGeoSelection);
            }
        }

        /// <summary>
        /// Selects the items of each dataset on its layer in the given selection mode, or all
        /// other features of the layer when inverse. A new selection also clears every other known
        /// layer.
        /// </summary>
        public void SelectMapFeaturesByDatasetName(FogNamedHashsets<string> groupedItemIds,
            ESRI.ArcGIS.Carto.esriSelectionResultEnum selectionMode, bool invers)
        {
            var allElementNames = new HashSet<string>(AllElementNames);

            foreach (string datasetName in groupedItemIds.Names)
            {
                IFogElement element = Structure.GetElementByDatabaseName(datasetName);
                allElementNames.Remove(element.InternalName);
                Map.SelectFeatures(element.ESRIFeatureLayer,
                    element.Fields.FaceIDField.ESRIName,
                    groupedItemIds[datasetName],
                    selectionMode,
                    invers);
                Map.Refresh(element.ESRIFeatureLayer, ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewGeoSelection);
            }

            // Any mode other than a new selection leaves the selections of other layers as they
            // are.
            if (selectionMode != ESRI.ArcGIS.Carto.esriSelectionResultEnum.esriSelectionResultNew)
            {
                return;
            }
            foreach (string name in allElementNames)
            {
                IFogElement element = Structure[name];
                Map.ClearSelection(element.ESRIFeatureLayer);
                Map.Refresh(element.ESRIFeatureLayer, ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewGeoSelection);
            }
        }
    }
}
