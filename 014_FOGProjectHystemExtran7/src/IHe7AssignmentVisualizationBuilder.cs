/*
 * Contract for a builder whose Build takes no arguments, so ProgressBar, Structure and Areas are
 * set through their properties before Build is called.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;
    using FOG.Project.HystemExtran7.Catchment.Connection;

    internal interface IHe7AssignmentVisualizationBuilder
    {
        // Methods
        void Build();

        // Properties
        IFogProgressBar ProgressBar { get; set; }
        IFogStructure Structure { get; set; }
        HeItemsForConnectionLineVisualization Areas { get; set; }
    }
}
