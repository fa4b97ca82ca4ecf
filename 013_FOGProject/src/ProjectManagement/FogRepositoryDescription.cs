/*
 * Exposes a repository's program-data subpath and registry key path by forwarding each read to the
 * application description given at construction.
 */
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement
{
    /// <summary>
    /// This class describes the repository based on the application description.
    /// </summary>
    public class FogRepositoryDescription : FogInvariantRepositoryDescription
    {
        public FogRepositoryDescription(IFogApplicationDescription description)
        {
            FogApplicationDescription = description;
        }
        /// <summary>
        /// Not checked for null. Both properties read it on every access, so a later assignment by
        /// a subclass changes what they return.
        /// </summary>
        protected IFogApplicationDescription FogApplicationDescription { get; set; }
        public string CommonProgramDataSubpath
        {
            get { return FogApplicationDescription.CommonProgramDataSubpath; }
        }

        public string RegistryKeyPath
        {
            get { return FogApplicationDescription.RegistryKeyPath; }
        }
    }
}
