/*
 * Selects every row of an element, running search and update cursors over its whole table with
 * only the caller's filter applied.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Structure.Core
{
    public class FogElementAsIsSelector : FogElementSelector
    {
        public FogElementAsIsSelector(IFogElement element)
            : base(element)
        {
        }

        public override FOGCursor Search(IQueryFilter filter)
        {
            return FOGCursor.MakeSearchCursor(Element.ESRITable, filter, true);
        }

        public override FOGCursor Update(IQueryFilter filter)
        {
            return FOGCursor.MakeUpdateCursor(Element.ESRITable, filter);
        }

        public override int FeatureCount
        {
            get { return Element.FeatureCount; }
        }

        /// <summary>
        /// True here because no subset restriction is added to the filter.
        /// </summary>
        public override bool SelectsEntireElement
        {
            get { return true; }
        }
    }
}
