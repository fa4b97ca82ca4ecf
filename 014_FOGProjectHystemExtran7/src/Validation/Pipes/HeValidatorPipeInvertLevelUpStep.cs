/*
 * Up-step variant: warns when a pipe leaves a manhole higher than another pipe arrives there, and
 * reports it with the up-step warning text.
 */
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7;
using FOG.Project.Settings;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Validation.Pipes
{
    internal class HeValidatorPipeInvertLevelUpStep : HeValidatorPipeInvertLevelStep
    {
        public HeValidatorPipeInvertLevelUpStep(IFogProject project)
            : base(project)
        {
        }

        protected override  bool ErrorTypeUpStep => true;


        protected override string ErrorMessage { get { return Resources.WARNING_PIPE_INVERT_STEP_UP; } }
    }
}
