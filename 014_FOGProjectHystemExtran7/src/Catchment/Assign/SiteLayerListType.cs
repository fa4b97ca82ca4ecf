/*
 * Selects which site layers to use: all, non-sanitary only, sanitary only, or a custom set.
 */
namespace FOG.Project.HystemExtran7.Catchment.Assign
{
  public enum SiteLayerListType
  {
    All,
    NonSanitary,
    Sanitary,
    Custom
  }
}
