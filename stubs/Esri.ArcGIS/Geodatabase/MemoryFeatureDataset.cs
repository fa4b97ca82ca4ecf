// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (MemoryFeatureDataset).
using System.Linq;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>A named group of feature classes in a workspace.</summary>
    public class MemoryFeatureDataset : IFeatureDataset
    {
        public MemoryFeatureDataset(MemoryWorkspace workspace, string name)
        {
            Workspace = workspace;
            Name = name;
        }

        public MemoryWorkspace Workspace { get; }
        public string Name { get; }

        public IEnumDataset Subsets => new EnumDatasetClass(Workspace.Tables.Where(t => t.FeatureDatasetName == Name).Cast<IDataset>().ToList());
    }
}
