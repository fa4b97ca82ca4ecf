/*
 * Dataset contract for two-inlet runoff assignments: saves an assignment into a site feature
 * buffer or feature, and reads it back only from a buffer.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7
{
  internal interface IHe7MultipleAssignableDataset : IHe7AssignableDataset
  {
    void SaveAssignmentInFeature(
      IHe7MultipleSimplifiedRunoffAreaAssignment assignment, 
      IFeatureBuffer siteFeature);
    void SaveAssignmentInFeature(
      IHe7MultipleSimplifiedRunoffAreaAssignment assignment,
      IFeature siteFeature);
    IHe7MultipleSimplifiedRunoffAreaAssignment ReadAssignment(
      IFeatureBuffer feature);
  }
}
