/*
 * Checks from the manhole side that a manhole's bottom is not above a connected pipe's bottom.
 * Init watches the manhole's bottom level and status and sets the fields and warning to use.
 * PipeHelper supplies the matching pipe-side validator.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.Validation.Pipes;


namespace FOG.Project.HystemExtran7.Validation.Manholes.Pipe
{
	internal sealed class HEValidatorManholeBottomBelowPipeBottom : HEValidatorManholeLevelWithPipe
	{
		private readonly HeValidatorPipeLevelWithManhole m_pipeHelper;

		public HEValidatorManholeBottomBelowPipeBottom(IFogProject project)
			: base(project)
		{
			m_pipeHelper = new HEValidatorPipeBottomAboveManholeBottom(project);
		}

		#region Base Event Handling

		protected override void Init()
		{
			base.Init();
			DeclareCanValidate(StructureConstants.Manholes.ELEMENT_NAME, new[] { StructureConstants.Manholes.BOTTOM_LEVEL, StructureConstants.Manholes.BOTTOM_STATUS });
			
			m_manholeLevelField = StructureConstants.Manholes.BOTTOM_LEVEL;
			m_manholeLevelStatusField = StructureConstants.Manholes.BOTTOM_STATUS;
			m_errorMessage = Resources.WARNING_MANHOLE_BOTTOM_BELOW_PIPE_BOTTOM;
		}

		public override HeValidatorPipeLevelWithManhole PipeHelper
		{
			get { return m_pipeHelper; }
		}

		#endregion

		protected override bool ValidateLevels(double manholeBottomLevel, double pipeBottomLevel)
		{
			// The comparison is exact, with no rounding: manhole 100.0 against pipe 100.5 fails,
			// and 100.5 against 100.0 passes.
			return manholeBottomLevel >= pipeBottomLevel;
		}
	}
}
