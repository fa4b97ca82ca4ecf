/*
 * Adds one He7 action to the GUI level assigner: it builds a manhole-surface-to-ground-level
 * workflow from the current project and context and runs it with the given caption.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Network.Assign;

namespace FOG.Project.HystemExtran7.Network.Assign {
    internal class He7FogLevelAssignerWithGui : FogLevelAssignerWithGui, IHe7LevelAssignerWithGui {
        public He7FogLevelAssignerWithGui(IBelnoTra extension)
            : base(extension) {
        }

        public void AdjustManholeSurfaceLevelToGroundLevel(string caption) {
            new He7ManholeSurfaceLevelToGroundLevelAssignerWorkflow(CurrentProject, Context).Run(caption);
        }
    }
}
