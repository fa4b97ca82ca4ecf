using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Structure
{
    /// <summary>
    /// Runoff dataset of a HystemExtran 7 project.
    /// </summary>
    public interface IHe7RunoffDataset : IFogRunoffDataset
    {
    }
}
