/*
 * Object group for sanitary catchments that brings the other sanitary catchment types together.
 * The constructor registers the group name, its titles and the ID field, turns off simple
 * creation, and sets up both runoff datasets. Existing features are wrapped as sanitary catchment
 * objects. Group edits go to a sanitary catchment group-editing manager, whose base class reaches
 * GroupRunoffObjectDataset through IHe7RunoffObjectGroup.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.RunoffSource;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects.RunoffSource;

namespace FOG.Project.HystemExtran7.Objects.SanitaryCatchment;

internal class He7SanitaryCatchmentObjectGroup : 
    FogRunoffSourceAreaObjectGroup,
    IHe7RunoffObjectGroup
{

    public He7SanitaryCatchmentObjectGroup(
        IFogProject project,
        IFogObjectGroupFactory groupFactory)
    {
        Init(project, groupFactory, this, "SanitaryCatchment", Resources.SANITARY_CATCHMENT_GROUP_NAME, Resources.SANITARY_CATCHMENT_EDITOR_TITLE, "SanitaryCatchmentID", "SanitaryCatchmentID");
        CanSimpleCreate = false;

        // The group lists itself among its associated group names.
        m_associatedGroupNames.Add("SanitaryCatchment");

        RunoffObjectDataset = new He7SanitaryCatchmentObjectDataset(project.Structure);
        // The group-editing base class reads this dataset through an IHe7RunoffObjectGroup cast to
        // collect assignments when saving.
        GroupRunoffObjectDataset = new He7SanitaryCatchmentObjectDatasetForGroupEditing(project.Structure);
    }

    protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
    {
        // Each existing feature is wrapped in a sanitary catchment object tied to this group.
        return new He7SanitaryCatchmentObject(parentGroup, feature, this, m_project);
    }

    #region Overrides

    public IHe7RunoffObjectDataset RunoffObjectDataset { get; }
    public IFogRunoffObjectDatasetForGroupEditing GroupRunoffObjectDataset { get; }
    protected override IFogObjectGroupEditing InstantiateGroupEditingManager()
    {
        // Each call returns a new manager, so the save flag and stored assignments are not shared
        // between managers.
        return new He7SanitaryCatchmentGroupEditing();
    }
    #endregion
}
