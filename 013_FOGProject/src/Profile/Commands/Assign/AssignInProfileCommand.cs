/*
 * Abstract base for the manhole assignment commands: it switches the inherited profile editor to
 * Replace change mode and keeps the AssignmentMode that subclasses check before writing levels.
 */
using FOG.Interfaces;
using FOG.Project.Profile.Interpolators;

namespace FOG.Project.Profile.Commands.Assign
{
    public abstract class AssignInProfileCommand : LongitudalProfileCommand
    {
        protected AssignInProfileCommand(ProjectTypes engineType, int precision, AssignmentMode mode)
            : base(engineType, precision)
        {
            m_profileEditor.TypeMode = ChangesMode.Replace;
            AssignmentMode = mode;
        }

        public AssignmentMode AssignmentMode { get; private set; }
    }
}
