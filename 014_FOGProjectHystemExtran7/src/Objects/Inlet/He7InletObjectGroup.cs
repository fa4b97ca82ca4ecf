/*
 * Object group for inlets, bound to the Inlets element and keyed by InletID. It creates
 * He7InletObject instances for existing features, uses He7InletGroupEditing for group edits and
 * notifies catchments after deletions.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Objects.Inlet
{
    internal sealed class He7InletObjectGroup : FogObjectGroup
    {
        public He7InletObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
        {
            Init(project, groupFactory, this, "Inlets", Resources.INLET_GROUP_NAME, Resources.INLET_EDITOR_TITLE, "InletID", null);
            CanSimpleCreate = false;
            m_associatedGroupNames.Add("Inlets");
        }

        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
        {
            return new He7InletObject(parentGroup, feature, objectGroup, project);
        }

        protected override IFogObjectGroupEditing InstantiateGroupEditingManager()
        {
            return new He7InletGroupEditing();
        }

        protected override void OnAfterDelete(IFogGroupObjectNamesList objectNamesToDelete)
        {
            // Any exception is swallowed here; if the catchment call throws, base.OnAfterDelete is
            // skipped.
            try
            {
                m_project.Structure.Catchment.OnAfterCatchmentsDeleted(objectNamesToDelete);
                base.OnAfterDelete(objectNamesToDelete);
            }
            catch { }
        }
    }
}
