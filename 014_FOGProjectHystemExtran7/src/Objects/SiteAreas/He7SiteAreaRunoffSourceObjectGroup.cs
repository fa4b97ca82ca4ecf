/*
 * Abstract base for site area object groups. Its constructor wires the site area runoff dataset
 * and the group-editing dataset to the project structure, and group editing is handled by
 * He7SiteAreaGroupEditing.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.RunoffSource;

namespace FOG.Project.HystemExtran7.Objects.SiteAreas
{
  internal abstract class He7SiteAreaRunoffSourceObjectGroup : He7SiteRunoffSourceObjectGroup
  {
    internal const string MODEL_AREA_HECATARES_VIRUTAL_PROPERTY = "ModelAreaInHectares";

    protected He7SiteAreaRunoffSourceObjectGroup(IFogProject project)
    {
      RunoffObjectDataset = new He7SiteAreaRunoffObjectDataset(project.Structure);
      GroupRunoffObjectDataset = new He7SiteAreaObjectDatasetForGroupEditing(project.Structure);
    }

    protected override IFogObjectGroupEditing InstantiateGroupEditingManager()
    {
      // Returns a new editing manager on every call, so no state is shared between editing
      // sessions.
      return new He7SiteAreaGroupEditing();
    }
  }
}
