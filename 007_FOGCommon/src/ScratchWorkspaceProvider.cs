using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.ArcGisSystem;

namespace FOG.Common
{
    /// <summary>
    /// Gives a new workspace for intermediate results.
    /// </summary>
    public abstract class ScratchWorkspaceProvider : IDisposable
    {
        public abstract IFeatureWorkspace CreateWorkspace();

        public virtual void Dispose()
        {
        }
    }

    /// <summary>
    /// Scratch workspaces as new file geodatabases in the temporary folder. They stay after the
    /// provider is disposed, since their classes are used afterwards.
    /// </summary>
    public class FileScratchWorkspaceProvider : ScratchWorkspaceProvider
    {
        public override IFeatureWorkspace CreateWorkspace()
        {
            return (IFeatureWorkspace)WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory().CreateNewScratchWorkspace();
        }
    }
}
