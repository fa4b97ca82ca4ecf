/*
 * Adjusts manhole surface levels to ground level by wrapping a general manhole level command bound
 * to the He7 network's model surface level field and its status field; Perform just passes the
 * caption to that inner command and returns its result.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Network.AdjustLevel;

namespace FOG.Project.HystemExtran7.Network.AdjustLevel {
    internal class AdjustManholeSurfaceLevelToGroundLevelCommand : LevelAdjusterCommand {
        private readonly AdjustManholeLevelToGroundLevelCommand m_innerCommand;

        public AdjustManholeSurfaceLevelToGroundLevelCommand(IFogStructure structure, ApplicationContext context,
            AssignmentMode mode)
            : base(structure, context, mode) {
            IFogElement manholeElement = structure[FogPredefinedLayerNames.MANHOLE];
            // The cast throws InvalidCastException when the structure's network is not an
            // IHe7Network.
            var networkHe7 = (IHe7Network)structure.Network;
            m_innerCommand = new AdjustManholeLevelToGroundLevelCommand(
                structure, context, mode,
                manholeElement.Fields[networkHe7.ModelSurfaceLevelFieldName],
                manholeElement.Fields[networkHe7.ModelSurfaceLevelStatusFieldName]
            );
        }

        public override ICommandResult Perform(string caption) {
            return m_innerCommand.Perform(caption);
        }
    }
}
