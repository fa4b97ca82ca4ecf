/*
 * A manual assignment strategy that can set a connection row's geometry and can tell whether
 * assigning a source to a new target is forbidden.
 */
namespace FOG.Project.HystemExtran7
{
  using ESRI.ArcGIS.Geometry;
  using FOG.Interfaces;

  public interface IHe7ManualAssignmentStrategy : IFogManualAssignmentStrategy
  {
      void SetGeometry(IFogConnectionTableRow row, IGeometry geometry);

      bool IsFeatureAssignmentForbidden(IManualAssignmentSource assignmentSource, IFogManualAssignmentNewTarget newTarget, IFogRunoffSourceAssignmentDomain assignmentsDomain);
  }
}
