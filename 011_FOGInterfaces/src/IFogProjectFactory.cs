/*
 * Project type configuration that can also instantiate a project.
 */
namespace FOG.Interfaces
{
    public interface IFogProjectFactory : IFogProjectTypeConfiguration
    {

        IFogProject InstantiateProject();
    }
}
