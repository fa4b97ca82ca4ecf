/*
 * Abstract base for the interpolation commands: it passes engine type and precision on to
 * LongitudalProfileCommand and fixes the InterpolationMode, which defaults to
 * BetweenFirstAndLastValue and which subclasses can read but not change.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Profile.Interpolators;

namespace FOG.Project.Profile.Commands.Interpolate
{
    public abstract class InterpolateInProfileCommand : LongitudalProfileCommand
    {
        protected InterpolateInProfileCommand(ProjectTypes engineType, int precision, InterpolationMode mode = InterpolationMode.BetweenFirstAndLastValue)
            : base(engineType, precision)
        {
            this.InterpolationMode = mode;
        }

        #region ILongitudalProfileCommand Members

        public InterpolationMode InterpolationMode { get; private set; }

        #endregion
    }
}
