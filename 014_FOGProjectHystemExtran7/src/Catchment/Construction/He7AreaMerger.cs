/*
 * Merges selected runoff areas into one by passing the merged geometry and the kept component's
 * parameters to the He7 area creator. Before that, for building, green, road and water elements,
 * it recomputes the kept component's ModelArea as a sum over all components, but only when the
 * kept one has ModelAreaEnabled set. The selection filter and the row-info flag for deleted areas
 * support that step.
 */
using System;
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.Catchment.Construction.Merge;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.ArcGisSystem;
using FOG.Project.Objects;
using FOG.Common;

namespace FOG.Project.HystemExtran7.Catchment.Construction
{
    internal class He7AreaMerger : FogAreaMerger
    {
        /// <summary>
        /// With an area type selected, merging needs at least two selected features in its element;
        /// with none selected, the base rule applies.
        /// </summary>
        public override bool CanMergeSelectedFeatures
        {
            get
            {
                IFogRunoffSourceAreaType areaType = Structure.RunoffAreaTypes.SelectedItem;
                if (areaType != null)
                {
                    return areaType.Element.SelectedFeatureCount > 1;
                }

                return base.CanMergeSelectedFeatures;
            }
        }

        protected override void CreateArea (FogAreaMergeTaskDefinition mergeDefinition)
        {
            if (m_elementsWithModelArea.Contains (mergeDefinition.ComponentToKeep.AreaType.Element.InternalName))
            {
                var modelAreaEnabledIndex = mergeDefinition.ComponentToKeep.AreaType.Element.Fields.FindESRIIndex ("ModelAreaEnabled");
                var modelAreaIndex = mergeDefinition.ComponentToKeep.AreaType.Element.Fields.FindESRIIndex ("ModelArea");

                object customValueBoolean = mergeDefinition.ComponentToKeep.Parameters.CustomValues[modelAreaEnabledIndex];

                // Example: one component with ModelAreaEnabled and ModelArea 120, and one without
                // it whose shape area is 80.5, sum to 200.5. That sum is written to the kept
                // component's ModelArea custom value. A false or missing flag on the kept
                // component leaves ModelArea unchanged.
                if (FogValuesConverter.ToBoolean (customValueBoolean, false)) //If the new area to be merged into has ModelAreaEnabled == True we use it ModelArea
                {
                    double resultingModelArea = 0;

                    foreach (var source in mergeDefinition.Components)
                    {
                        var currentModelAreaEnabled = FogValuesConverter.ToBoolean (source.Parameters.ParentRow.GetValue (modelAreaEnabledIndex), false);
                        var currentModelArea = currentModelAreaEnabled ? FogValuesConverter.ToDouble (source.Parameters.ParentRow.GetValue (modelAreaIndex)) :
                                                                     (source.Parameters.ParentRow.Shape as IArea).Area;
                        resultingModelArea += currentModelArea;
                    }

                    mergeDefinition.ComponentToKeep.Parameters.CustomValues[modelAreaIndex] = resultingModelArea;
                }
            }

            // The auto-assign flag is refreshed from project settings before each creation; the
            // cast requires AreaCreator to be a He7AreaCreator.
            AreaCreator.AutoAssignCatchmentsAfterCreating = Structure.Project.SettingsManager.ProjectSettings.AutoAssignCatchmentsAfterCreating;
            ((He7AreaCreator)AreaCreator).Create(mergeDefinition.TargetAreaType,
                                           mergeDefinition.CommonGeometry,
                                           mergeDefinition.ComponentToKeep.Parameters);
        }

        protected override IQueryFilter CreateRunoffAreaSelectionFilter (IFogRunoffSourceAreaType areaType)
        {
            var filter = FOG.Common.GdbUtils.CreateQueryFilter (String.Empty, String.Empty);

            IFogElement element = areaType.Element;

            // The empty where clause selects every row of the element; subfields come from the
            // element's field list together with its ID field.
            filter.SubFields = FOGCursor.MakeFieldsList (element, true, true, element.Fields.IDField.InternalName);
            filter.WhereClause = String.Empty;

            return filter;
        }

        /// <summary>
        /// True for the same four elements as the model-area sum in CreateArea, which reads each
        /// component through ParentRow.
        /// </summary>
        protected override bool RequiresRowInfoForDeletedAreas (IFogElement element)
        {
            return m_elementsWithModelArea.Contains (element.InternalName);
        }

        private HashSet<string> m_elementsWithModelArea = new HashSet<string>()
        {
            "Building", "Green", "Road", "Water",
        };
    }
}
