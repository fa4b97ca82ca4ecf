/*
 * Checks from the pipe side that a pipe's bottom is not below the manhole's bottom, using the
 * manhole's bottom level and status fields.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.Validation.Pipes;


namespace FOG.Project.HystemExtran7.Validation.Pipes
{
	internal class HEValidatorPipeBottomAboveManholeBottom : HeValidatorPipeLevelWithManhole
	{
		public HEValidatorPipeBottomAboveManholeBottom(IFogProject project)
			: base(project)
		{
		}

		#region Base Event Handling

		protected override void Init()
		{
			base.Init();
			
			m_manholeLevelField = StructureConstants.Manholes.BOTTOM_LEVEL;
			m_manholeLevelStatusField = StructureConstants.Manholes.BOTTOM_STATUS;
			m_errorMessage = Resources.WARNING_PIPE_LEVEL_ABOVE_MANHOLE;
		}

		#endregion


        protected override bool ValidateLevels(double manholeLevel, double pipeLevel)
        {
            // Both levels are rounded first; with precision 2, manhole 99.996 and pipe 100.004
            // both become 100.00 and pass, though unrounded they fail.
            return System.Math.Round(manholeLevel, m_networkPrecision) >= System.Math.Round(pipeLevel, m_networkPrecision);
        }
    }
}
