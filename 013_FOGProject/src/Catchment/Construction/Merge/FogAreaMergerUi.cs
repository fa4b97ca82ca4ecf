/*
 * Carries out the user-facing steps of a merge: a dialog to choose the component to keep, map
 * flashing of a component from inside that dialog, warnings, and selecting the merged result
 * afterwards. Map and window access go through the application context, and features are looked up
 * through the structure. Both are required, and the shorter constructor derives them from a
 * project.
 */
using System;
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Common;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.Properties;
using System.Windows.Forms;
using FOG.Common.ArcGisSystem;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.Catchment.Construction.Merge
{
    public class FogAreaMergerUi : IFogAreaMergerUi
    {
        #region constructor

        public FogAreaMergerUi(IFogProject project) : this(new ApplicationContext(project.ConfigurationManager.Application), project.Structure)
        {
        }

        public FogAreaMergerUi(ApplicationContext applicationContext, IFogStructure structure)
        {
            if (applicationContext is null)
            {
                throw new ArgumentNullException(nameof(applicationContext));
            }
            if (structure is null)
            {
                throw new ArgumentNullException(nameof(structure));
            }

            this.ApplicationContext = applicationContext;
            this.Structure = structure;
        }

        #endregion //constructor

        #region public properies

        public ApplicationContext ApplicationContext { get; set; }

        public IFogStructure Structure { get; private set; }

        #endregion //public properies

        #region public methods

        public FogAreaMergeComponentItem SelectMainMergeComponent(IEnumerable<FogAreaMergeComponentItem> mergeComponents)
        {
            // The dialog gets FlashFeature as its flasher so it can highlight a component on the
            // map; the dialog is disposed after it closes.
            using (MergeFeaturesDialog dlg = new MergeFeaturesDialog(mergeComponents)
                                                                       {
                                                                           Flasher = new FlashFeatureFunc(FlashFeature)
                                                                       })
            {
                // Any result other than OK returns null, which makes the merger stop without
                // changing data.
                if (dlg.ShowDialog(ApplicationContext.ApplicationWnd) != DialogResult.OK)
                {
                    return null;
                }

                return dlg.SelectedComponent;
            }
        }

        protected void FlashFeature(IFOGObjectName objName)
        {
            if (objName is null)
            {
                return;
            }

            // The element is found by the name of the object's parent group; an unknown name
            // leaves nothing to flash.
            IFogElement element = Structure[objName.ParentGroup.GroupName];
            if (element != null)
            {
                IFeature feature = null;
                // A non-negative OID is used first; otherwise the ID field value is searched. With
                // neither, no feature is found and nothing flashes.
                if (objName.OID >= 0)
                {
                    feature = GdbUtils.GetFeature(element.ESRIFeatureClass, objName.OID);
                }
                else if (!String.IsNullOrEmpty(objName.ID))
                {
                    feature = GdbUtils.GetFeatureByFieldValue(element.ESRIFeatureClass,
                                                          element.Fields.IDField.ESRIIndex,
                                                          objName.ID);
                }
                if (feature != null)
                {
                    ApplicationContext.DefaultMapContext.FlashGeometry(feature.Shape, 300);
                }
            }
        }

        public void SelectMergedFeature(FogAreaMergeTaskDefinition mergeDefinition)
        {
            IFogElement targetArea = mergeDefinition.TargetAreaType.Element;
            string whereClause;
            // Builds the same where-clause as DeleteAreasToMerge, keyed on the kept component's
            // ID. Since that row was cleared earlier, a match exists only if CreateArea wrote a
            // row with this ID.
            if (targetArea.Fields.IDField.ESRIName == targetArea.Fields.OIDFieldName)
            {
                 whereClause = FogQueryConstructor.OidEquals(targetArea.ESRITable, int.Parse(mergeDefinition.ComponentToKeep.ID));
            }
            else
            {
                whereClause = FogQueryConstructor.FieldEquals(targetArea.Fields.IDField.ESRIName, mergeDefinition.ComponentToKeep.ID);
            }
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(mergeDefinition.TargetAreaType.Element.ESRIFeatureClass, queryFilter, true))
            {
                // Only the first matching row is selected; with no match nothing is selected or
                // refreshed.
                if (cursor.GetNext())
                {
                    ApplicationContext.DefaultMapContext.SelectFeature(mergeDefinition.TargetAreaType.Element.ESRIFeatureLayer, cursor.CurrentFeature.OID, false);
                    mergeDefinition.TargetAreaType.Element.Refresh(true);
                }
            }
        }

        public void WarnUser(string message)
        {
            // Shown through the application context, for example when fewer than two areas are
            // available to merge.
            ApplicationContext.ShowWarningMessage(message);
        }
        #endregion //public methods
    }
}
