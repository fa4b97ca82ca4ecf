/*
 * Result manager for plain result names that creates its names dataset as a standard dataset built
 * on the project structure.
 */
using System.Windows.Threading;
using FOG.Interfaces;
using FOG.Project.Results.ResultReports;

namespace FOG.Project.Results
{
    public abstract class FogSimpleResultManager : FogResultManager<IFogResultName>
    {
        protected FogSimpleResultManager(IFogProject project) : base(project) { }

        protected override void InitializeResultNamesDataset()
        {
            this.ResultNamesDataset = new FogStandardResultNamesDataset(Structure);
        }
    }
}
