/*
 * Exposes a settable project context to updater implementations.
 */
namespace FOG.Project.ProjectManagement.Update
{
    public interface IFogProjectUpdaterImpl
    {
        FogProjectUpdaterProjectContext ProjectContext { get; set; }
    }
}
