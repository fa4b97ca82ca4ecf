/*
 * Builds the He7 catchment editing components and wires them together, with one shape densifier
 * and one area creator shared by the merger, cutter and disjoint creator. The order matters
 * because each object takes earlier ones. The merger and cutter cast the shared creator to
 * He7AreaCreator, so Creator must remain that type.
 */
using FOG.Project.Catchment.Construction;

namespace FOG.Project.HystemExtran7.Catchment.Construction
{
    internal sealed class He7CatchmentEditor : FogCatchmentEditor
    {
        public override void Initialize()
        {
            ShapeDensifier = new He7CatchmentShapeDensifier()
            {
                Structure = CurrentProject.Structure,
            };

            Creator = new He7AreaCreator()
            {
                CurrentProject = CurrentProject,
                CatchmentShapeDensifier = ShapeDensifier,
            };

            Merger = new He7AreaMerger()
            {
                Structure = CurrentProject.Structure,
                UserCooperation = new FOG.Project.Catchment.Construction.Merge.FogAreaMergerUi (CurrentProject),
                SourceSelector = new FOG.Project.Catchment.Construction.Merge.SelectedAreaToMergeSelector (CurrentProject.Structure),
                AreaCreator = Creator,
            };

            Cutter = new He7CatchmentCutter()
            {
                Structure = CurrentProject.Structure,
                CatchmentShapeDensifier = ShapeDensifier,
                SimpleCreator = Creator,
            };

            DisjointCreator = new He7DisjointCatchmentCreator()
            {
                Structure = CurrentProject.Structure,
                SimpleCreator = Creator,
                CatchmentShapeDensifier = ShapeDensifier,
                Cutter = Cutter,
            };
        }
    }
}
