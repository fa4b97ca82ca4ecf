/*
 * Adds the names of the selected features in an area type's layer to a merge definition, and does
 * nothing when that type has no feature layer or its selection is empty.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Common.ArcGisSystem;


namespace FOG.Project.Catchment.Construction.Merge {
    public class SelectedAreaToMergeSelector: IAreaToMergeSelector {
        public IFogStructure Structure { get; set; }

        public SelectedAreaToMergeSelector(IFogStructure structure) {
            if (structure == null)
                throw new ArgumentNullException(nameof(structure));
            Structure = structure;
        }

        public void CollectAllSelectedItemNamesInAreaLayer(FogAreaMergeTaskDefinitionConstructor mergeDefinitionConstructor, IFogRunoffSourceAreaType areaType, IQueryFilter selectionFilter) {
            var areaLayer = areaType.Element.ESRIFeatureLayer;
            if (areaLayer == null || !areaLayer.HasNotEmptySelection())
                return;

            // Opens a search cursor over the layer with the Selected option, narrowed by
            // selectionFilter.
            using (var areaCursor = FOGCursor.MakeSearchCursor(areaLayer, selectionFilter, true,
                       CursorOptions.Selected)) {
                foreach (var row in areaCursor.Rows)
                    mergeDefinitionConstructor.AddNameFromRow(areaType, row);
            }

            // The filter is released here only on the path that reads the selection; the early
            // return leaves it to the caller.
            selectionFilter.ReleaseComObject();
        }
    }
}
