using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Network.AdjustLevel
{
    /// <summary>
    /// Adjusts top manhole level {ground_level-height}
    /// </summary>
    class AdjustManholeTopLevelToGroundLevelCommand : LevelAdjusterCommand
    {
        /// <summary>
        /// All work is delegated to this command, which is bound to the model top level and top
        /// status fields.
        /// </summary>
        private readonly AdjustManholeLevelToGroundLevelCommand m_innerCommand;

        /// <summary>
        /// Creates a command for adjusting top manhole level to ground terrain level represented in a terrain model
        /// </summary>
        /// <param name="structure"></param>
        /// <param name="context"></param>
        /// <param name="mode"></param>
        public AdjustManholeTopLevelToGroundLevelCommand(IFogStructure structure,
                                                         ApplicationContext context,
                                                         AssignmentMode mode)
            : base(structure, context, mode)
        {
            var manholes = structure["Manhole"];
            // The field lookups happen at construction, so the structure must already expose both
            // top fields at that time.
            m_innerCommand = new AdjustManholeLevelToGroundLevelCommand(structure, context, mode, 
                                                                        manholes.Fields[structure.Network.ModelTopLevelFieldName], 
                                                                        manholes.Fields[structure.Network.ModelTopStatusFieldName]);
        }
        /// <summary>
        /// Executes
        /// </summary>
        /// <param name="caption"></param>
        /// <returns></returns>
        public override ICommandResult Perform(string caption)
        {
            // The caption is passed straight through, and this class performs nothing of its own.
            return m_innerCommand.Perform(caption);
        }
    }
}
