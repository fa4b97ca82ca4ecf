/*
 * Project-level settings node for HE7, registered under the project structure's extension, with no
 * editor control. Automatic catchment assignment is fixed off and its distance is fixed at zero.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Settings
{
    public class He7ProjectSettings : Fog.Application.Settings.FogSettings, IHe7ProjectSettings
    {
        public He7ProjectSettings(IFogProject project) : base(project.Structure.Extension)
        {
            Name = "Project";
        }

        protected override System.Windows.Forms.Control CreateControl()
        {
            return null;
        }

        #region IProjectSettings

        public bool AutoAssignCatchmentsAfterCreating
        {
            get { return false; }
            // Assigning false is accepted silently and only true throws, so code that resets the
            // option still works while code that enables it fails.
            set
            {
                if (value)
                {
                    throw new System.ArgumentOutOfRangeException("FOG for HE7 does not support automatic assignment on creation");
                }
            }
        }

        public double AutoAssignDistance 
        {
            get => 0;
            // Writes are discarded, so reads return 0 whatever was assigned.
            set { }
        }

        #endregion
    }
}
