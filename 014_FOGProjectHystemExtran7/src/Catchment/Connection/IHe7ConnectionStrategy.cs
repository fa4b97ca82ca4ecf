using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Connection
{
    /// <summary>
    /// Connection strategy of a HystemExtran 7 project.
    /// </summary>
    internal interface IHe7ConnectionStrategy : IFogSourceConnectionStrategy
    {
    }
}
