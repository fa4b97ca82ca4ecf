/*
 * Draws the connection line for one assignment by building lines for a single source object. The
 * element comes from the runoff source's name, while the ID passed to the builder is the
 * assignment's AreaId, not the ID inside that name.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ConnectionLines;

namespace FOG.Project.HystemExtran7.Catchment.Connection
{
    internal class SingleAssignmentVisualizationSynchronizer
    {
        public SingleAssignmentVisualizationSynchronizer(IFogStructure structure)
        {
            Structure = structure;
        }

        private IFogStructure Structure { get; set; }

        public void VisualizeAssignment(RunoffSource runoffSource, IFogRunoffAreaAssignment assignment)
        {
            var visualizationWriter = new He7ConnectionLineBuilder(Structure);
            visualizationWriter.BuildForSourceObjects(runoffSource.Name.Element, new[] { assignment.AreaId });
        }

        public class RunoffSource
        {
            public IFogRowName Name { get; set; }
        }
    }
}
