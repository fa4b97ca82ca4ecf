/*
 * Runoff source group that exposes the He7 dataset for single objects and the dataset for group
 * editing, each set by subclasses.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects.RunoffSource
{
    internal abstract class He7RunoffObjectGroup : FOG.Project.Objects.RunoffSource.FogRunoffSourceAreaObjectGroup, IHe7RunoffObjectGroup
    {
        public IHe7RunoffObjectDataset RunoffObjectDataset { get; protected set; }

        public IFogRunoffObjectDatasetForGroupEditing GroupRunoffObjectDataset { get; protected set; }
    }
}
