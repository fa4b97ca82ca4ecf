/*
 * Limits search and update cursors to the features currently selected in the element's feature
 * layer, and reports the size of that selection as its count.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Structure.Core
{
    public class FogElementSelectedFeaturesSelector : FogElementSelector
    {
        public FogElementSelectedFeaturesSelector(IFogElement element)
            : base(element)
        {
        }

        public override FOGCursor Search(IQueryFilter filter)
        {
            // Uses the feature layer, not the table, together with the Selected cursor option.
            return FOGCursor.MakeSearchCursor(Element.ESRIFeatureLayer, filter, true, CursorOptions.Selected);
        }

        public override FOGCursor Update(IQueryFilter filter)
        {
            return FOGCursor.MakeUpdateCursor(Element.ESRIFeatureLayer, filter, CursorOptions.Selected);
        }

        public override int FeatureCount
        {
            get { return Element.SelectedFeatureCount; }
        }
    }
}
