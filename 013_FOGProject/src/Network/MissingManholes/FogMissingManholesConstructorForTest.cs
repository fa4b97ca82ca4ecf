/*
 * Public wrapper that exposes the internal FogMissingManholesConstructor outside its assembly,
 * forwarding the project, manhole constructor and parameters to it.
 */
using System.Linq;

namespace FOG.Project.Network.MissingManholes
{
    public class FogMissingManholesConstructorForTest
    {
        public FogMissingManholesConstructorForTest()
        {
            MissingManholesConstructor = new FogMissingManholesConstructor();
        }

        public FOG.Interfaces.IFogProject CurrentProject
        {
            get
            {
                return MissingManholesConstructor.CurrentProject;
            }
            set
            {
                MissingManholesConstructor.CurrentProject = value;
            }
        }

        public FOG.Project.Network.Construction.FogManholeConstructor ManholeConstructor
        {
            get
            {
                return MissingManholesConstructor.ManholeConstructor;
            }
            set
            {
                MissingManholesConstructor.ManholeConstructor = value;
            }
        }

        public CreateMissingManholeParameters Parameters
        {
            get
            {
                return MissingManholesConstructor.Parameters;
            }
            set
            {
                MissingManholesConstructor.Parameters = value;
            }
        }

        private FogMissingManholesConstructor MissingManholesConstructor { get; set; }

        public void CreateMissingManholes()
        {
            MissingManholesConstructor.CreateMissingManholes();
        }

        /// <summary>
        /// This runs the full creation itself, workspace edits included, rather than inspecting an
        /// earlier run. It then reports whether any damaged pipe in the result has
        /// IsExactManholeSnapping false.
        /// </summary>
        public bool IsAdditionalSnappingRequiredAfterMissingManholesCreation()
        {
            return MissingManholesConstructor.CreateMissingManholes().PipesMissingManholesByOid.Values.Any(pipe => !pipe.IsExactManholeSnapping);
        }
    }
}
