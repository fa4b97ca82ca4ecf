/*
 * Finds which object a map selection picks while one runoff source is edited. For
 * "ConnectionPoint" selections it first checks that the edited object can be assigned. It then
 * limits the search to connection types that fit both that object and the target field. Validate
 * requires the target to be an He7 runoff source object.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using System;
using System.Linq;

namespace FOG.Project.HystemExtran7.Objects.RunoffSource
{
    internal class He7SingleRunoffObjectMapSelectionProcessor : FOG.Project.Objects.FromMap.FogRunoffObjectMapSelectionProcessor
    {
        /// <summary>
        /// Null when Target is not an He7RunoffSourceObject. Validate rejects that case.
        /// </summary>
        private He7RunoffSourceObject RunoffTargetObject
        {
            get { return Target as He7RunoffSourceObject; }
        }

        protected override void Validate()
        {
            base.Validate();

            // Separate checks tell an absent target apart from one of the wrong type.
            if(Target == null)
                throw new InvalidOperationException("Target is not specified");

            if (RunoffTargetObject == null)
                throw new InvalidOperationException("RunoffTargetObject is not specified");
        }

        protected override string FindSelectedObjectId(IFogObjectMapSelectionDefinition selectionDefinition)
        {
            if (selectionDefinition.GroupName != "ConnectionPoint")
                return base.FindSelectedObjectId(selectionDefinition);
            else
            {
                var he7DestinationGroup = TargetGroup as IHe7RunoffObjectGroup;
                // Nothing is picked when the dataset is missing or refuses this object. For site
                // datasets, an object that overlaps a compatible catchment is refused unless it is
                // independently assignable.
                if (he7DestinationGroup?.RunoffObjectDataset == null || !he7DestinationGroup.RunoffObjectDataset.CanAssign(RunoffTargetObject))
                    return null;

                IFogElement targetElement = Structure[selectionDefinition.GroupName];

                var geometry = GeometryUtils.CopyAndProject(selectionDefinition.Selection, targetElement.ESRISpatialReference);

                var typeField = targetElement.Fields["Type"].ESRIName;
                // Unlike the group processor, this passes the edited object as well, so its own
                // data can narrow the types.
                var typesList = he7DestinationGroup.RunoffObjectDataset.GetCompatibleConnectionTypesForSearchTarget(RunoffTargetObject, selectionDefinition.TargetFieldName);

                string typeInList = FogQueryConstructor.NumericFieldInList(
                    typeField,
                    typesList.Select(sewerType => (int)sewerType));

                // Same selection-and-type search as the group processor. Null means no compatible
                // connection point lies in the selection.
                var maxOverflowCatchment = FindCompatibleIdInSelection(geometry, typeInList, targetElement);

                return maxOverflowCatchment?.ID;
            }
        }
    }
}
