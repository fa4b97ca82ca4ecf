/*
 * Requires a manhole's TopLevel to be at or above the top of each connected pipe end, taken as
 * that end's level plus the pipe's Diameter. For example, ToLevel 98.0 with Diameter 0.5 gives
 * 98.5, so a manhole top of 98.4 fails and 98.5 passes. The pipe-side counterpart serves as
 * PipeHelper.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.Validation.Pipes;

namespace FOG.Project.HystemExtran7.Validation.Manholes.Pipe
{
    internal class HEValidatorManholeTopBelowPipeTop : HEValidatorManholeLevelWithPipe
    {
        public HEValidatorManholeTopBelowPipeTop(IFogProject project) : base(project)
        {
            PipeHelper = new HEValidatorPipeTopAboveManholeTop(project);
        }

        protected override void Init()
        {
            base.Init();
            DeclareCanValidate("Manhole", "TopLevel");
            m_manholeLevelField = "TopLevel";
            m_errorMessage = Resources.WARNING_MANHOLE_TOP_BELOW_PIPE_TOP;
        }

        protected override bool ValidateLevels(double manholeTopLevel, double pipeTopLevel)
        {
            return manholeTopLevel >= pipeTopLevel;
        }

        public override HeValidatorPipeLevelWithManhole PipeHelper { get; }

        protected override double ModifyPipeLevel(IFogObject values, double level)
        {
            return level + values.GetValue("Diameter").ToDouble();
        }
    }
}
