/*
 * Holds the project and the computation root folder read from its metadata, and reports whether
 * that folder is unset or absent on disk. It also turns a simulation name into a usable folder
 * name.
 */
using System.IO;
using FOG.Interfaces;

namespace FOG.Project.Results
{
    public abstract class FogResultRepository : IFogResultRepository
    {
        public IFogProject Project { get; set; }

        public string RootDirectory { get; protected set; }

        public virtual void UpdateComputationRootLocation()
        {
            // A null computation path becomes an empty string, which ComputationFolderUnspecified
            // then reports as unset.
            this.RootDirectory = this.Project.Metadata.ComputationPath ?? string.Empty;
        }

        public bool ComputationFolderUnspecified
        {
            get { return string.IsNullOrEmpty(this.RootDirectory); }
        }

        public bool ComputationFolderInvalid
        {
            get { return !Directory.Exists(this.RootDirectory); }
        }

        protected string GetValidSimulationDirectoryName(string simulationName)
        {
            if (string.IsNullOrEmpty(simulationName))
            {
                return System.Guid.NewGuid().ToString();
            }

            string validName = simulationName;
            // Each invalid file name character becomes an underscore, so "a/b" yields "a_b".
            foreach (char badChar in Path.GetInvalidFileNameChars())
            {
                validName = validName.Replace(badChar, '_');
            }
            return validName;
        }
    }
}
