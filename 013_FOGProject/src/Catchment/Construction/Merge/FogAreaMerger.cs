/*
 * Merges the selected runoff source areas into one area that keeps the identity of a component the
 * user picks. The sequence is: collect the selected items, have the user choose the one to keep,
 * gather shapes and parameters for all components, delete the other components and the kept row,
 * then create the merged area and select it on the map. Subclasses supply the per-type selection
 * filter and the creation step, and may ask for row info of deleted areas. The whole task
 * definition is finished before anything is deleted. Any failure is rethrown as
 * FogCatchmentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Common;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.ArcGisSystem;
using FOG.Common.Properties;

namespace FOG.Project.Catchment.Construction.Merge
{
    public abstract class FogAreaMerger : IFogCatchmentMerger
    {
        #region consts

        protected const string CATCHMENT_TYPE_FOG_FIELD_NAME = "CatchmentType";

        #endregion //consts

        #region public properties

        public IFogStructure Structure { get; set; }

        public IFogCatchmentCreator AreaCreator { get; set; }

        public IFogAreaMergerUi UserCooperation { get; set; }

        public IAreaToMergeSelector SourceSelector { get; set; }

        #endregion //public properties

        #region properties

        protected IFogSourceOrConsumerAreasEngine CatchmentEngine
        {
            get 
            { 
                // Structure must be assigned before any merge member is used, or this throws
                // NullReferenceException.
                return this.Structure.Catchment; 
            }
        }

        /// <summary>
        /// Returns true if more than one feature is selected in the selected group of area types.
        /// </summary>
        public virtual bool CanMergeSelectedFeatures
        {
            get 
            {
                IEnumerable<IFogRunoffSourceAreaType> selectedRunoffTypes = Structure.RunoffAreaTypes.SelectedGroupContent;
                if (selectedRunoffTypes is null)
                {
                    return false;
                }
                // Counts the selected features across every type in the selected group, and a type
                // without an element adds zero. For example, one selected feature in each of two
                // layers gives 2, so merging is allowed; a single selected feature gives 1 and is
                // refused.
                int totalSelectedFeatureCount = selectedRunoffTypes.Sum(x => x.Element != null ? x.Element.SelectedFeatureCount : 0);
                return totalSelectedFeatureCount > 1;
            }
        }

        #endregion //properties


        #region protected methods

        protected abstract void CreateArea(FogAreaMergeTaskDefinition mergeTaskDescription);

        protected abstract IQueryFilter CreateRunoffAreaSelectionFilter(IFogRunoffSourceAreaType areaType);

        /// <summary>
        /// Default hook: no row info is collected for deleted areas unless a subclass overrides
        /// this.
        /// </summary>
        protected virtual bool RequiresRowInfoForDeletedAreas(IFogElement element)
        {
            return false;
        }

        #endregion //protected methods

        #region public methods

        private FogAreaMergeTaskDefinitionConstructor CreateMergeTaskDefinitionConstructor()
        {
            return new FogAreaMergeTaskDefinitionConstructor();
        }

        public void MergeSelectedAreas()
        {
            try
            {
                // The definition is disposed when this block ends, whether the merge completes,
                // returns early or throws.
                using (FogAreaMergeTaskDefinition mergeTaskDescription = CreateMergeTaskDefinition())
                {
                    // A null definition means the user was warned or cancelled.
                    // IsNotEnoughForMerge is a final check on the finished definition.
                    if (mergeTaskDescription is null || mergeTaskDescription.IsNotEnoughForMerge())
                    {
                        return;
                    }

                    DoMerge(mergeTaskDescription);
                }
            }
            catch (Exception ex)
            {
                // Every exception from building or running the merge, including database errors,
                // is wrapped with this message.
                throw new FogCatchmentException(Resources.CANT_MERGE_CATCHMENTS, ex);
            }
        }

        private FogAreaMergeTaskDefinition CreateMergeTaskDefinition()
        {
            using (FogAreaMergeTaskDefinitionConstructor mergeTaskConstructor = CreateMergeTaskDefinitionConstructor())
            {
                mergeTaskConstructor.InitializeConstruction();
                CollectAreaNamesInvolvedInMerge(mergeTaskConstructor);

                FogAreaMergeTaskDefinition mergeTaskDescription = mergeTaskConstructor.Definition;
                // At least two components are needed; with fewer the user is warned and nothing is
                // changed.
                if (mergeTaskDescription.Components.Count() < 2)
                {
                    UserCooperation.WarnUser(Resources.NOT_ENOUGH_AREAS_TO_MERGE);
                    return null;
                }

                // The dialog returns null when cancelled. A null TargetAreaType also aborts the
                // merge before any shapes are read.
                mergeTaskDescription.ComponentToKeep = UserCooperation.SelectMainMergeComponent(mergeTaskDescription.Components);
                if (mergeTaskDescription.ComponentToKeep is null || mergeTaskDescription.TargetAreaType is null)
                {
                    return null;
                }

                // Shapes and parameters are gathered only after the kept component is known, then
                // construction is finalized.
                CollectParametersForSpecificTargetItemMerge(mergeTaskConstructor);

                mergeTaskConstructor.CompleteConstruction();
                return mergeTaskConstructor.Definition;
            }
        }

        private void CollectParametersForSpecificTargetItemMerge(FogAreaMergeTaskDefinitionConstructor mergeTaskConstructor)
        {
            FogAreaMergeTaskDefinition mergeTaskDescription = mergeTaskConstructor.Definition;
            foreach (IFogRunoffSourceAreaType areaType in mergeTaskDescription.Components.AreaTypes)
            {
                IFogElement areaElement = areaType.Element;
                IQueryFilter selectionFilter = CreateRunoffAreaSelectionFilter(areaType);
                selectionFilter.SubFields = String.Empty;

                bool requiresRowInfo = RequiresRowInfoForDeletedAreas(areaElement);
                using (FOGCursor selectedFeaturesCursor = FOGCursor.MakeSearchCursor(areaElement.ESRIFeatureClass, selectionFilter, true))
                {
                    foreach (IFeature feature in selectedFeaturesCursor.Features)
                    {
                        // The selection is queried again here, and only features already recorded
                        // as components of this type are appended. Anything selected in between is
                        // ignored.
                        if (mergeTaskDescription.Components.GetItemByOid(areaType, feature.OID) != null)
                        {
                            mergeTaskConstructor.AppendShapeAndParametersFromFeature(areaType, feature, requiresRowInfo);
                        }
                    }
                }
            }        
        }

        private void CollectAreaNamesInvolvedInMerge(FogAreaMergeTaskDefinitionConstructor mergeDefinitionConstructor)
        {
            // Without an injected selector, a default one over the current map selection is
            // created and kept for later merges.
            if (SourceSelector is null)
            {
                SourceSelector = new SelectedAreaToMergeSelector(Structure);
            }

            // If one area layer is selected, only its selection is used; otherwise every layer in
            // the selected group contributes.
            IFogRunoffSourceAreaType selectedAreaType = this.Structure.RunoffAreaTypes.SelectedItem;
            if (selectedAreaType is null)
            {
                CollectAllsSelectedAreaItemNamesForCurrentGroup(mergeDefinitionConstructor);
            }
            else
            {
                CollectAllSelectedItemNamesInAreaLayer(mergeDefinitionConstructor, selectedAreaType);
            }
        }

        private void CollectAllsSelectedAreaItemNamesForCurrentGroup(FogAreaMergeTaskDefinitionConstructor mergeDefinitionConstructor)
        {
            foreach (IFogRunoffSourceAreaType areaType in Structure.RunoffAreaTypes.SelectedGroup)
            {
                CollectAllSelectedItemNamesInAreaLayer(mergeDefinitionConstructor, areaType);
            }
        }

        public void CollectAllSelectedItemNamesInAreaLayer(FogAreaMergeTaskDefinitionConstructor mergeDefinitionConstructor, 
                                                                  IFogRunoffSourceAreaType areaType)
        {
            IQueryFilter selectionFilter = CreateRunoffAreaSelectionFilter(areaType);
            SourceSelector.CollectAllSelectedItemNamesInAreaLayer(mergeDefinitionConstructor, areaType, selectionFilter);            
        }

        private void DoMerge(FogAreaMergeTaskDefinition mergeTaskDescription)
        {
            // Deletion runs before creation, so the kept ID's row is gone before CreateArea runs.
            // Selecting happens last so the search can find the newly created row.
            DeleteAreasToMerge(mergeTaskDescription);
            CreateArea(mergeTaskDescription);
            UserCooperation.SelectMergedFeature(mergeTaskDescription);
        }

        protected void DeleteAreasToMerge(FogAreaMergeTaskDefinition mergeDefinition)
        {
            //delete internal areas (catchments):
            foreach (IFogRunoffSourceAreaType areaType in mergeDefinition.Components.AreaTypes)
            {
                var componentNamesToDelete = new FogGroupObjectNamesList();
                // In the target type every component except the kept one is deleted; in the other
                // types all components are deleted. For example, with kept A and B in the target
                // type and C in another type, B and C are deleted.
                if (areaType == mergeDefinition.TargetAreaType)
                {
                    foreach (FogAreaMergeComponentItem item in mergeDefinition.Components.GetEnumeratorForAreaType(areaType))
                    {
                        if (item.ID != mergeDefinition.ComponentToKeep.ID)
                        {
                            componentNamesToDelete.Add(item.Name);
                        }
                    }
                }
                else
                {
                    foreach (FogAreaMergeComponentItem item in mergeDefinition.Components.GetEnumeratorForAreaType(areaType))
                    {
                        componentNamesToDelete.Add(item.Name);
                    }
                }
                // Called once per area type, even with an empty list when the target type holds
                // only the kept component.
                CatchmentEngine.DeleteCatchments(componentNamesToDelete);
            }

            //delete the row of the kept target area
            IFogElement targetAreaElement = mergeDefinition.TargetAreaType.Element;
            string whereClause;
            // When the ID field is the OID field, the kept ID is parsed as an integer, so a
            // non-numeric ID throws FormatException and the merge fails.
            if (targetAreaElement.Fields.IDField.ESRIName == targetAreaElement.Fields.OIDFieldName)
            {
                whereClause = FogQueryConstructor.OidEquals(targetAreaElement.ESRITable, int.Parse(mergeDefinition.ComponentToKeep.ID));
                
            }
            else
            {
                whereClause = FogQueryConstructor.FieldEquals(targetAreaElement.Fields.IDField.ESRIName, mergeDefinition.ComponentToKeep.ID);
            }
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(String.Empty, whereClause);
            // This also clears the kept component's own row, so the target table no longer holds
            // the old version of that area when CreateArea runs.
            GdbUtils.ClearTable(targetAreaElement.ESRITable, queryFilter);
        }

        #endregion //public methods 
    }
}
