/*
 * A contract for collecting the names of selected items in one area layer, chosen by a query
 * filter, into a merge definition constructor.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Construction.Merge
{
    public interface IAreaToMergeSelector
    {
        void CollectAllSelectedItemNamesInAreaLayer(
            FogAreaMergeTaskDefinitionConstructor mergeDefinitionConstructor,
            IFogRunoffSourceAreaType areaType,
            IQueryFilter selectionFilter
        );
    }
}
