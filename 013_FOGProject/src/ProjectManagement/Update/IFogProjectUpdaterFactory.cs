/*
 * Creates the updater for a given project and application context.
 */
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement.Update
{
    public interface IFogProjectUpdaterFactory
    {
        IFogProjectUpdator CreateUpdater(IFogProject project, ApplicationContext applicationContext);
    }
}
