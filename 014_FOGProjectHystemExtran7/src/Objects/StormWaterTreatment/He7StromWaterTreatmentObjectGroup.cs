/*
 * Registers the stormwater treatment group, keyed on "StormwaterTreatmentID", and links it to the
 * five site area groups and the catchment group through their treatment field. It builds
 * He7StormWaterTreatmentObject instances for existing features, notifies the catchment structure
 * after deletions, and supplies the group editing handler.
 */
using ESRI.ArcGIS.Geodatabase;

using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.HystemExtran7.Properties;


namespace FOG.Project.HystemExtran7.Objects.StormWaterTreatment
{
    internal sealed class He7StromWaterTreatmentObjectGroup : FogObjectGroup
    {
        public He7StromWaterTreatmentObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
        {
            base.Init(project,
              groupFactory,
              this,
              He7ObjectGroupCollection.StormwaterTreatment,
              Resources.STORM_WATER_TREATMENT,
              Resources.STORM_WATER_TREATMENT,
              "StormwaterTreatmentID");

            // Simple creation is switched off for this group.
            this.CanSimpleCreate = false;

            m_associatedGroupNames.Add(He7ObjectGroupCollection.StormwaterTreatment);
            // Each call links a group by the field in it that holds the treatment ID; the
            // catchment link also uses the site area field name constant.
            base.AddAssociatedGroup(He7SiteAreaObjectGroupCollection.Building, He7SiteAreaObject.PROPERTY_STORMWATERTREATMENTID);
            base.AddAssociatedGroup(He7SiteAreaObjectGroupCollection.Road, He7SiteAreaObject.PROPERTY_STORMWATERTREATMENTID);
            base.AddAssociatedGroup(He7SiteAreaObjectGroupCollection.Green, He7SiteAreaObject.PROPERTY_STORMWATERTREATMENTID);
            base.AddAssociatedGroup(He7SiteAreaObjectGroupCollection.Water, He7SiteAreaObject.PROPERTY_STORMWATERTREATMENTID);
            base.AddAssociatedGroup(He7SiteAreaObjectGroupCollection.VirtualArea, He7SiteAreaObject.PROPERTY_STORMWATERTREATMENTID);
            base.AddAssociatedGroup(He7CatchmentObjectGroup.GROUP_NAME_CATCHMENT, He7SiteAreaObject.PROPERTY_STORMWATERTREATMENTID);
        }

        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
        {
            return new He7StormWaterTreatmentObject(parentGroup, feature, objectGroup, project);
        }

        /// <summary>
        /// Lets the catchment structure react to the deleted treatment names before the base delete
        /// handling. Any exception from either call is caught and discarded, so a failure in the
        /// catchment step also skips base.OnAfterDelete.
        /// </summary>
        protected override void OnAfterDelete(IFogGroupObjectNamesList objectNamesToDelete)
        {
            try
            {
                m_project.Structure.Catchment.OnAfterCatchmentsDeleted(objectNamesToDelete);

                base.OnAfterDelete(objectNamesToDelete);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Group edits of treatments go through He7StormwaterTreatmentGroupEditing, which records
        /// inlet changes and updates dependent areas.
        /// </summary>
        protected override IFogObjectGroupEditing InstantiateGroupEditingManager()
        {
            return new He7StormwaterTreatmentGroupEditing();
        }
    }
}
