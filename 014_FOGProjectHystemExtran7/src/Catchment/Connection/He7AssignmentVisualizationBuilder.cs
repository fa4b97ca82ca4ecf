/*
 * Hands its structure, progress bar and area set to a new connection line builder, which builds
 * the lines for those areas; set all three before calling Build.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ConnectionLines;

namespace FOG.Project.HystemExtran7.Catchment.Connection
{
    internal sealed class He7AssignmentVisualizationBuilder : IHe7AssignmentVisualizationBuilder
    {
        public IFogProgressBar ProgressBar { get; set; }

        public IFogStructure Structure { get; set; }

        public HeItemsForConnectionLineVisualization Areas { get; set; }

        public void Build()
        {
            new He7ConnectionLineBuilder(Structure) { ProgressBar = ProgressBar }.BuildForAreas(Areas);
        }
    }
}
