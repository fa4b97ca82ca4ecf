/*
 * Finds which object a map selection picks while runoff sources are edited as a group. A selection
 * from the "ConnectionPoint" group is handled here, and any other group goes to the base
 * processor. The search is limited to connection point types that fit the target field. There is
 * no single source object, so compatibility is judged per field, not per object.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using System;
using System.Linq;

namespace FOG.Project.HystemExtran7.Objects.RunoffSource
{
    internal class He7GroupRunoffObjectMapSelectionProcessor : FOG.Project.Objects.FromMap.FogRunoffObjectMapSelectionProcessor
    {
        protected override string FindSelectedObjectId(IFogObjectMapSelectionDefinition selectionDefinition)
        {
            if (selectionDefinition.GroupName != "ConnectionPoint")
                return base.FindSelectedObjectId(selectionDefinition);
            else
            {
                var he7DestinationGroup = TargetGroup as IHe7RunoffObjectGroup;
                // With no He7 group or no dataset, the types cannot be known, so nothing is
                // picked.
                if (he7DestinationGroup?.RunoffObjectDataset == null)
                    return null;

                IFogElement targetElement = Structure[selectionDefinition.GroupName];

                // The selection shape is copied and projected into the connection point layer's
                // spatial reference, so the search compares shapes in one coordinate system.
                var geometry = GeometryUtils.CopyAndProject(selectionDefinition.Selection, targetElement.ESRISpatialReference);

                var typeField = targetElement.Fields["Type"].ESRIName;
                // Per-field compatible sewer types, cast to int, become a numeric IN-list filter
                // on the layer's "Type" column.
                var typesList = he7DestinationGroup.RunoffObjectDataset.GetCompatibleConnectionTypesForSearchTargetField(selectionDefinition.TargetFieldName);

                string typeInList = FogQueryConstructor.NumericFieldInList(
                    typeField,
                    typesList.Select(sewerType => (int)sewerType));

                // Uses the base processor's search within the selection and the type filter. A
                // null result means no connection point is picked.
                var maxOverflowCatchment = FindCompatibleIdInSelection(geometry, typeInList, targetElement);

                return maxOverflowCatchment?.ID;
            }
        }
    }
}
