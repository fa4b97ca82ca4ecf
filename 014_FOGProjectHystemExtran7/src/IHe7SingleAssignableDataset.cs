/*
 * Dataset contract for single-connection assignments: saves an assignment into a site feature
 * buffer or feature, and reads it back only from a buffer.
 */
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7
{
  internal interface IHe7SingleAssignableDataset : IHe7AssignableDataset
  {
    void SaveAssignmentInFeature(
      IFogSingleConnectionRunoffAreaAssignment assignment,
      IFeatureBuffer siteFeature);
    void SaveAssignmentInFeature(
      IFogSingleConnectionRunoffAreaAssignment assignment,
      IFeature siteFeature);
    IFogSingleConnectionRunoffAreaAssignment ReadAssignment(
      IFeatureBuffer feature);
  }
}
