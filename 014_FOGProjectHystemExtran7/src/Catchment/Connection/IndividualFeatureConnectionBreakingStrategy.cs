/*
 * Clears the connection point reference on a single feature by writing a null assignment. Unless
 * OverrideLockedConnections is set, it first reads the current assignment and leaves locked ones
 * untouched. SourceDataset must be set before use.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.Catchment.Connection
{
    internal class IndividualFeatureConnectionBreakingStrategy
    {
        public bool OverrideLockedConnections { get; set; }

        public IHe7AssignableDataset SourceDataset { get; set; }

        public void BreakConnections(IFeature feature)
        {
            if (OverrideLockedConnections)
            {
                SourceDataset.SetConnectionPointReferenceToRunoffSource(feature, null);
            }
            else
            {
                var existingAssignment = SourceDataset.ReadAssignment((IFeatureBuffer)feature);
                if (!existingAssignment.Locked)
                {
                    SourceDataset.SetConnectionPointReferenceToRunoffSource(feature, null);
                }
            }
        }
    }
}
