/*
 * Picks the connection point that a single runoff source object can be linked to from a map
 * selection, and rejects the pick when that object cannot be assigned. Validate requires the
 * target to be a He7RunoffSourceObject. FindSelectedObjectId then uses that object both for the
 * CanAssign check and to ask for compatible sewer types.
 */
using System;
using System.Linq;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;

namespace FOG.Project.HystemExtran7.Objects.SiteAreas
{
	class He7SingleRunoffObjectMapSelectionProcessor : He7RunoffObjectMapSelectionProcessor
	{
        protected override void Validate()
        {
            base.Validate();

            if (Target == null)
            {
                throw new InvalidOperationException("Target is not specified");
            }

            if (RunoffTargetObject == null)
            {
                throw new InvalidOperationException("RunoffTargetObject is not specified");
            }
        }
		
        private He7RunoffSourceObject RunoffTargetObject => Target as He7RunoffSourceObject;

        protected override string FindSelectedObjectId(IFogObjectMapSelectionDefinition selectionDefinition)
	    {
            if (selectionDefinition.GroupName != StructureConstants.ConnectionPoints.ELEMENT_NAME)
            {
                return base.FindSelectedObjectId(selectionDefinition);
            }

            // A missing dataset, or a dataset that refuses this object, means no connection point
            // is selectable.
            if (!(TargetGroup is IHe7RunoffObjectGroup runoffTargetGroup) || runoffTargetGroup.RunoffObjectDataset == null ||
                !runoffTargetGroup.RunoffObjectDataset.CanAssign(RunoffTargetObject))
            {
                return null;
            }

            var conPointElement = Structure[selectionDefinition.GroupName];
            // The selection is projected into the connection point layer's reference, so the
            // spatial query compares coordinates in one system.
            var projectedQueryGeometry = GeometryUtils.CopyAndProject(selectionDefinition.Selection, conPointElement.ESRISpatialReference);
            var typeField = conPointElement.Fields[He7StructureConstants.ConnectionPoints.TYPE];
            // Sewer types are narrowed per object and target field, then written as an integer
            // IN-list on the type field.
            string compatibleSewerTypeWhereClause = FogQueryConstructor.NumericFieldInList(typeField.ESRIName,
                runoffTargetGroup.RunoffObjectDataset.GetCompatibleConnectionTypesForSearchTarget(RunoffTargetObject, selectionDefinition.TargetFieldName).Select(sewerType => (int)sewerType));

            return FindCompatibleIdInSelection(projectedQueryGeometry, compatibleSewerTypeWhereClause, conPointElement);
        }
    }
}
