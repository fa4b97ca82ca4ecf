/*
 * Builds connection geometry one element at a time. For each element the base class passes in, it
 * fills a single visualization builder with that element's areas, the selected-only flag, the
 * progress bar and the structure, then runs it.
 */
using FOG.Interfaces;
using FOG.Project.Catchment.Connection.Line;

namespace FOG.Project.HystemExtran7.Catchment.Connection
{
    internal class He7ConnectionGeometryBuilder : FogConnectionGeometryBuilder<He7ConnectionGeometryBuilderParameters>
    {
        public He7ConnectionGeometryBuilder(IFogStructure structure, string operationName)
            : base(structure, operationName)
        {
            // One builder instance is reused for every element; Areas, ProgressBar and Structure
            // are all overwritten before each Build, so nothing carries over from the previous
            // element.
            SingleElementBuilder = new He7AssignmentVisualizationBuilder();
        }

        private IHe7AssignmentVisualizationBuilder SingleElementBuilder { get; }

        protected override void BuildUnsafeForElement(IFogElement element,
            He7ConnectionGeometryBuilderParameters parameters,
            IFogProgressBar progressBar)
        {
            SingleElementBuilder.Areas = new HeItemsForConnectionLineVisualization(element)
            {
                UseSelectedItemsOnly = parameters.UseSelectedAreasOnly
            };
            SingleElementBuilder.ProgressBar = progressBar;
            SingleElementBuilder.Structure = base.Structure;
            SingleElementBuilder.Build();
        }
    }
}
