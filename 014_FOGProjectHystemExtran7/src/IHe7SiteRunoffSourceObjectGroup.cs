/*
 * Gives a site runoff source group a settable site runoff object dataset.
 */
namespace FOG.Project.HystemExtran7
{
    internal interface IHe7SiteRunoffSourceObjectGroup
    {
        IHe7SiteRunoffObjectDataset RunoffObjectDataset { get; set; } 
    }
}
