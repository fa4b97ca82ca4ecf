/*
 * Commands that align manhole levels with ground level, with each other or with pipe levels, and
 * pipe levels with manhole levels. Each returns an ICommandResult that can report success and be
 * shown. The AssignmentMode decides which existing values a command may overwrite, and height
 * gives an offset where the command takes one.
 */
namespace FOG.Interfaces {
	public interface IAdjustLevels {
		ICommandResult AdjustManholeTopLevelToGroundLevel(string caption, AssignmentMode mode);

		ICommandResult AdjustManholeBottomLevelToGroundLevel(string caption, double height, AssignmentMode mode);

		ICommandResult AdjustManholeTopLevelToBottomLevel(string caption, double height, AssignmentMode mode);

		ICommandResult AdjustManholeBottomLevelToTopLevel(string caption, double height, AssignmentMode mode);

		/// <summary>
		/// Two extra switches narrow the targets: manholes without a structure, and manholes whose
		/// invert lies above the pipe invert.
		/// </summary>
		ICommandResult AdjustManholeLevelsToPipeLevels(string operationCaption, AssignmentMode mode, bool applyOnlyOnManholesWithoutStructure,
			bool applyOnlyWhereManholeInvertHigherThanPipeInvert);

		ICommandResult AdjustPipeLevelsToManholeLevels(string caption, AssignmentMode mode, bool onlyWherePipeInvertIsLower);
	}
}
