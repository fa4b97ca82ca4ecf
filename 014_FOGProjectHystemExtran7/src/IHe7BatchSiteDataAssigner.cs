/*
 * A batch runoff source assigner whose automatic assigning options can be read and replaced.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7BatchSiteDataAssigner : IFogBatchRunoffSourceAssigner
    {
        IHe7AutomaticAssigningOptions Options { get; set; }
    }
}
