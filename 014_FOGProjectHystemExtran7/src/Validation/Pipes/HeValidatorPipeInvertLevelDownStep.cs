/*
 * Reports downward steps in the pipe invert. The class tells the shared step validator to check
 * down steps instead of up steps and supplies the down-step warning text.
 */
#region Using Directives

using FOG.Interfaces;


using HEInterfaces;

#endregion

namespace FOG.Project.HystemExtran7.Validation.Pipes
{
    class HeValidatorPipeInvertLevelDownStep : HeValidatorPipeInvertLevelStep
    {
        public HeValidatorPipeInvertLevelDownStep( IFogProject project ) : base( project )
        {
        }

        protected override bool ErrorTypeUpStep
        {
            get { return false; }
        }

        protected override string ErrorMessage
        {
            get { return Properties.Resources.WARNING_PIPE_INVERT_STEP_DOWN; }
        }
    }
}
