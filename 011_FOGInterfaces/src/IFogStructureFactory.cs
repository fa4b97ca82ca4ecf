namespace FOG.Interfaces
{
    /// <summary>
    /// Creates the description of a project's database structure.
    /// </summary>
    public interface IFogStructureFactory
    {
    }
}
