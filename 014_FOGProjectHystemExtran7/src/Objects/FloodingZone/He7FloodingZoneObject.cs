/*
 * Feature-backed flooding zone object that adds only the string property FloodingZoneID, calls
 * InitReplacingNulls after it is added, and opens a He7FloodingZoneControl built from its group's
 * name and factory.
 */
namespace FOG.Project.HystemExtran7.Objects.FloodingZone
{
  using FOG.Interfaces;
  using FOG.Project.Objects;
  using ESRI.ArcGIS.Geodatabase;

  internal sealed class He7FloodingZoneObject : FogObject
  {
    public He7FloodingZoneObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
      : base(parentGroup, feature, objectGroup, project)
    {
      AddProperty(new InternalProperty("FloodingZoneID", FogObjectPropertyType.String));
      InitReplacingNulls();
    }

    protected override IFogObjectControl InstantiateControl()
    {
      return new He7FloodingZoneControl(this, Group.GroupName, Group.GroupFactory);
    }
  }
}
