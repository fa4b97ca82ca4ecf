/*
 * Picks the connection point that a whole runoff group can be linked to from a map selection.
 * Selections on other layers go to the base processor. For connection points, the selection is
 * projected into that layer's spatial reference, filtered to sewer types compatible with the
 * target field, and resolved by FindCompatibleIdInSelection.
 */
using System.Linq;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;

namespace FOG.Project.HystemExtran7.Objects.SiteAreas
{
	class He7GroupRunoffObjectMapSelectionProcessor : He7RunoffObjectMapSelectionProcessor
    {
	    protected override string FindSelectedObjectId(IFogObjectMapSelectionDefinition selectionDefinition)
	    {
			if (selectionDefinition.GroupName != StructureConstants.ConnectionPoints.ELEMENT_NAME)
			{
				return base.FindSelectedObjectId(selectionDefinition);
			}

		    // Without a runoff group or its dataset there are no compatible types to filter by, so
		    // nothing is selected.
		    if (!(TargetGroup is IHe7RunoffObjectGroup runoffTargetGroup) || runoffTargetGroup.RunoffObjectDataset == null)
		    {
			    return null;
		    }

			var conPointElement = Structure[selectionDefinition.GroupName];
			var projectedQueryGeometry = GeometryUtils.CopyAndProject(selectionDefinition.Selection, conPointElement.ESRISpatialReference);
			var typeField = conPointElement.Fields[He7StructureConstants.ConnectionPoints.TYPE];
			string compatibleSewerTypeWhereClause = FogQueryConstructor.NumericFieldInList(typeField.ESRIName,
				runoffTargetGroup.RunoffObjectDataset.GetCompatibleConnectionTypesForSearchTargetField(selectionDefinition.TargetFieldName).Select(sewerType => (int)sewerType));

		    return FindCompatibleIdInSelection(projectedQueryGeometry, compatibleSewerTypeWhereClause, conPointElement);
	    }
    }
}
