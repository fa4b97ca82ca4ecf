/*
 * Runs level interpolation and undo commands for the current project. Each public method builds a
 * fresh workflow object from the current project and a shared application context, then starts it
 * with the caller's caption. The methods share no other state, and none depends on another having
 * run first.
 */
using FOG.Common;
using FOG.Interfaces;
using JetBrains.Annotations;

namespace FOG.Project.Network.Interpolate
{
	public class FogLevelInterpolatorWithGui : ILevelInterpolatorWithGui
	{
		public FogLevelInterpolatorWithGui([NotNull] IBelnoTra extension)
		{
			Extension = extension;
			// Built once here, so every workflow started through this instance gets the same
			// context object.
			Context = new ApplicationContext(extension.Application);
		}

		protected ApplicationContext Context { get; set; }

		protected IBelnoTra Extension { get; set; }

		/// <summary>
		/// Read from the repository on every access, so each workflow receives whichever project is
		/// current when its command is run, not the one current at construction.
		/// </summary>
		protected IFogProject CurrentProject { get { return Extension.ProjectRepository.CurrentProject; } }

		public void InterpolateManholeBottomLevels(string caption)
		{
			var workflow = new ManholeBottomLevelInterpolationWorkflow(CurrentProject, Context);
			workflow.Run(caption);
		}

		public void InterpolateManholeTopLevels(string caption)
		{
			var workflow = new ManholeTopLevelInterpolationWorkflow(CurrentProject, Context);
			workflow.Run(caption);
		}

		public void InterpolatePipeBottomLevels(string caption)
		{
			var workflow = new PipeBottomLevelInterpolationWorkflow(CurrentProject, Context);
			workflow.Run(caption);
		}

		public void InterpolatePipeTopLevels(string caption)
		{
			var workflow = new PipeTopLevelInterpolationWorkflow(CurrentProject, Context);
			workflow.Run(caption);
		}

		public void CalculateBottomLevelsFromSlope(string caption)
		{
			var workflow = new PipeBottomFromSlopeInterpolationWorkflow(CurrentProject, Context);
			workflow.Run(caption);
		}

		public void UndoManholeLevelStatus(string caption)
		{
			var workflow = new UndoManholeLevelWorkflow(CurrentProject, Context);
			workflow.Run(caption);
		}

		public void UndoPipeLevelStatus(string caption)
		{
			var workflow = new UndoPipeLevelWorkflow(CurrentProject, Context);
			workflow.Run(caption);
		}
	}
}
