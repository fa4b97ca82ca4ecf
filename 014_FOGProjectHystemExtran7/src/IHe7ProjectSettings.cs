using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Project settings of a HystemExtran 7 project.
    /// </summary>
    public interface IHe7ProjectSettings : IGeneralProjectSettings
    {
    }
}
