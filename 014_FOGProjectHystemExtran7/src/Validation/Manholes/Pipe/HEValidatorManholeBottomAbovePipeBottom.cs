/*
 * Requires a manhole's BottomLevel to be at or below the level of each connected pipe end, using
 * the base class's pipe walk. For example, a manhole bottom of 10.0 against a pipe level of 10.2
 * passes, and 10.3 fails. The pipe-side counterpart serves as PipeHelper for layer validation.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.Validation.Pipes;

namespace FOG.Project.HystemExtran7.Validation.Manholes.Pipe
{
    internal class HEValidatorManholeBottomAbovePipeBottom : HEValidatorManholeLevelWithPipe
    {
        public HEValidatorManholeBottomAbovePipeBottom(IFogProject project) : base(project)
        {
            PipeHelper = new HEValidatorPipeBottomBelowManholeBottom(project);
        }

        protected override void Init()
        {
            base.Init();
            DeclareCanValidate("Manhole", "BottomLevel");
            m_manholeLevelField = "BottomLevel";
            m_errorMessage = Resources.MANHOLE_BOTTOM_IS_HIGHER_THAN_PIPE_KEEP_PREVIOUS;
        }

        public override HeValidatorPipeLevelWithManhole PipeHelper { get; }

        protected override bool ValidateLevels(double manholeBottomLevel, double pipeBottomLevel)
        {
            return manholeBottomLevel <= pipeBottomLevel;
        }
    }
}
