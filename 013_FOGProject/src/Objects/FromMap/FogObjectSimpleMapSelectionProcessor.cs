/*
 * Fills the target field from a map selection that must hit exactly one feature. The selection is
 * projected into the group element's spatial reference and searched spatially on its feature
 * class. The key value of the single hit is written to the target. No hit or several hits leave
 * the field unchanged.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Structure;

namespace FOG.Project.Objects.FromMap
{
    public class FogObjectSimpleMapSelectionProcessor : FogObjectMapSelectionProcessor
    {
        protected override IFogObjectMapSelectionProcessorResult DoProcessMapSelection(IFogObjectMapSelectionDefinition selectionDefinition)
        {
            var locatedId = FindSelectedObjectId(selectionDefinition);
            // Null covers both "nothing found" and "more than one found", so the target keeps its
            // old value in either case.
            if(locatedId != null)
                SetTargetValue(locatedId);

            // The result has no message, so the user is never notified here.
            return new FogObjectMapSelectionProcessorResult();
        }

        /// <summary>
        /// Virtual so subclasses can search a different group or geometry.
        /// </summary>
        protected virtual string FindSelectedObjectId(IFogObjectMapSelectionDefinition selectionDefinition)
        {
            return FindSingleSelectedObjectId(selectionDefinition.Selection, selectionDefinition.GroupName);
        }

        private string FindSingleSelectedObjectId(IGeometry selection, string targetGroup)
        {
            string result = null;
            var element = this.Structure[targetGroup];
            var targetGroupObject = element.FogObjectGroup;
            // Elements without an object group are identified by their face-ID field instead.
            string sourceKeyField = targetGroupObject != null ? targetGroupObject.KeyField : element.Fields.FaceIDFieldName;
            var filter = GdbUtils.CreateSpatialFilter(GeometryUtils.Project(selection, element.ESRISpatialReference), element.ESRIFeatureClass);
            using (var cursor = FOGCursor.MakeSearchCursor(element.ESRIFeatureClass, filter, true))
            {
                if (cursor.GetNext())
                {
                    result = element.GetRowValue<string>(cursor.CurrentFeature, sourceKeyField);
                    // A second row makes the selection ambiguous, so the first key is discarded.
                    if (cursor.GetNext())
                        result = null;
                }
            }
            // The filter is released only after the cursor is disposed.
            CommonUtils.ReleaseComObject(filter);
            return result;
        }
    }
}
