/*
 * Object group for 2D ground class areas under GroundtypeAreas, the group the area control's find
 * button searches. It passes Name to Init, takes its display name and editor title from resources,
 * disables simple creation and turns existing features into He7Groundclass2DAreaObject instances.
 */
namespace FOG.Project.HystemExtran7.Objects.Groundclass2DArea
{
  using FOG.Interfaces;
  using FOG.Project.Objects;
  using FOG.Project.HystemExtran7.Properties;
  using ESRI.ArcGIS.Geodatabase;

  internal sealed class He7Groundclass2DAreaObjectGroup : FogObjectGroup
  {
    public He7Groundclass2DAreaObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
    {
      Init(
          project,
          groupFactory,
          this,
          "GroundtypeAreas",
          Resources.GROUNDCLASS_2D_AREA_GROUP_NAME,
          Resources.GROUNDCLASS_2D_AREA_EDITOR_TITLE,
          "Name",
          null);

      CanSimpleCreate = false;
      m_associatedGroupNames.Add("GroundtypeAreas");
    }

    protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
    {
      return new He7Groundclass2DAreaObject(parentGroup, feature, objectGroup, project);
    }
  }
}
