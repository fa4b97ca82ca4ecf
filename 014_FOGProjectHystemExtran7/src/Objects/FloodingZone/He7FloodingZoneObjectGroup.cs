/*
 * Object group for flooding zones under the name FloodingZones, using one resource string for both
 * display texts and passing FloodingZoneID to Init, the property He7FloodingZoneObject registers.
 * Simple creation is turned off, and each existing feature becomes a He7FloodingZoneObject.
 */
namespace FOG.Project.HystemExtran7.Objects.FloodingZone
{
  using FOG.Interfaces;
  using FOG.Project.Objects;
  using FOG.Project.HystemExtran7.Properties;
  using ESRI.ArcGIS.Geodatabase;

  internal sealed class He7FloodingZoneObjectGroup : FogObjectGroup
  {
    public He7FloodingZoneObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
    {
      Init(
          project,
          groupFactory,
          this,
          "FloodingZones",
          Resources.FLOODING_ZONE_GROUP_NAME,
          Resources.FLOODING_ZONE_GROUP_NAME,
          "FloodingZoneID",
          null);

      CanSimpleCreate = false;
      m_associatedGroupNames.Add("FloodingZones");
    }

    protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
    {
      return new He7FloodingZoneObject(parentGroup, feature, objectGroup, project);
    }
  }
}
