/*
 * Gives a runoff object group read-only access to its runoff object dataset and to a dataset meant
 * for group editing.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7RunoffObjectGroup
    {
        IHe7RunoffObjectDataset RunoffObjectDataset { get; }
        IFogRunoffObjectDatasetForGroupEditing GroupRunoffObjectDataset { get; }
    }
}
