using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Structure of a HystemExtran 7 project, whose parameter set manager is the HystemExtran 7 one.
    /// </summary>
    public interface IHe7Structure : IFogStructure
    {
        new IHe7ParameterSetManager ParameterSetManager { get; }
    }
}
